/*
 * Widens a REAL to an LREAL; every float value, infinities and NaN included, has an exact double
 * form. The ENO variant always reports success.
 */
using Pilot.Iec61131;


namespace PILOT_61131
{
    [FUNCTION("LREAL", IsInline = true)]  
	public static class REAL_TO_LREAL
	{
		public static double __Process([VAR_INPUT("REAL"), NameVisible(false)] float IN)
		{
			return (double)IN;
		}

		public static bool __Process_ENO(out double OUT, [VAR_INPUT("REAL"), NameVisible(false)] float IN)
		{
			OUT = (double)IN;

            return true;
        }
	}
}
