/*
 * Converts an LWORD to a REAL, rounding to the nearest float. The ENO variant passes only when IN
 * is at most 0x1000000 (16777216).
 */
using Pilot.Iec61131;

namespace PILOT_61131
{
    [FUNCTION("REAL", IsInline = true)]
    public static class LWORD_TO_REAL
    {
        public static float __Process([VAR_INPUT("LWORD"), NameVisible(false)] ulong IN)
        {
            return (float)IN;
        }

        public static bool __Process_ENO(out float OUT, [VAR_INPUT("LWORD"), NameVisible(false)] ulong IN)
        {
            OUT = (float)IN;

            return IN <= 0x1000000;
        }
    }
}
