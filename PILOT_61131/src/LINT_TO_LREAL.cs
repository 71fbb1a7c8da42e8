/*
 * Converts a LINT to an LREAL. The ENO variant always sets OUT, but returns true only when IN is
 * within ±2^53 (9007199254740992), ends included.
 */
using Pilot.Iec61131;


namespace PILOT_61131
{
	[FUNCTION("LREAL", IsInline = true)]
	public static class LINT_TO_LREAL
	{
		public static double __Process([VAR_INPUT("LINT"), NameVisible(false)] long IN)
		{
			return (double)IN;
		}

		public static bool __Process_ENO(out double OUT, [VAR_INPUT("LINT"), NameVisible(false)] long IN)
		{
            OUT = (double)IN;

            return IN >= -9007199254740992 && IN <= 9007199254740992;
        }
    }
}
