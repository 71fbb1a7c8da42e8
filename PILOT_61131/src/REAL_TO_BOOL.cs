/*
 * Maps a REAL to BOOL as true for every nonzero value, NaN included, and false for 0 and -0. The
 * ENO variant never fails.
 */
using Pilot.Iec61131;

namespace PILOT_61131
{
    [FUNCTION("BOOL", IsInline = true)]
	public static class REAL_TO_BOOL
	{
		public static bool __Process([VAR_INPUT("REAL"), NameVisible(false)] float IN)
		{
            return 0 != IN;
        }

		public static bool __Process_ENO(out bool OUT, [VAR_INPUT("REAL"), NameVisible(false)] float IN)
		{
            OUT = 0 != IN;

            return true;
        }
	}
}
