/*
 * Converts a LINT to a REAL, rounding to the nearest float for large values. The ENO variant
 * returns true only when IN is within ±16777216 (2^24), ends included.
 */
using Pilot.Iec61131;


namespace PILOT_61131
{
    [FUNCTION("REAL", IsInline = true)]
    public static class LINT_TO_REAL
    {
        public static float __Process([VAR_INPUT("LINT"), NameVisible(false)] long IN)
        {
            return IN;
        }

        public static bool __Process_ENO(out float OUT, [VAR_INPUT("LINT"), NameVisible(false)] long IN)
        {
            OUT = (float)IN;

            return (IN >= -16777216.0f) && (IN <= 16777216.0f);
        }
    }
}
