/*
 * Maps an LREAL to BOOL as true for any nonzero value, NaN included, and false for 0.0 and -0.0.
 * The ENO variant never fails.
 */
using Pilot.Iec61131;

namespace PILOT_61131
{
    [FUNCTION("BOOL", IsInline = true)]
    public static class LREAL_TO_BOOL
    {
        public static bool __Process([VAR_INPUT("LREAL"), NameVisible(false)] double IN)
        {
            return IN != 0.0d;
        }

        public static bool __Process_ENO(out bool OUT, [VAR_INPUT("LREAL"), NameVisible(false)] double IN)
        {
            OUT = IN != 0.0d;

            return true;
        }
    }
}
