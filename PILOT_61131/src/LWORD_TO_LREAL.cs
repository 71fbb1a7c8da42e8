/*
 * Converts an LWORD to an LREAL, rounding to the nearest double once IN exceeds 2^53. The ENO
 * variant never reports failure.
 */
using Pilot.Iec61131;

namespace PILOT_61131
{
    [FUNCTION("LREAL", IsInline = true)]
    public static class LWORD_TO_LREAL
    {
        public static double __Process([VAR_INPUT("LWORD"), NameVisible(false)] ulong IN)
        {
            return (double)IN;
        }

        public static bool __Process_ENO(out double OUT, [VAR_INPUT("LWORD"), NameVisible(false)] ulong IN)
        {
            OUT = (double)IN;

            return true;
        }
    }
}
