/*
 * Passes an LWORD through as a ULINT unchanged, since both are held in a ulong. The ENO variant
 * always reports success.
 */
using Pilot.Iec61131;

namespace PILOT_61131
{
    [FUNCTION("ULINT", IsInline = true)]
    public static class LWORD_TO_ULINT
    {
        public static ulong __Process([VAR_INPUT("LWORD"), NameVisible(false)] ulong IN)
        {
            return IN;
        }
        public static bool __Process_ENO(out ulong OUT, [VAR_INPUT("LWORD"), NameVisible(false)] ulong IN)
        {
            OUT = IN;

            return true;
        }
    }
}
