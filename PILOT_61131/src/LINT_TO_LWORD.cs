/*
 * Reinterprets a LINT's bit pattern as an LWORD, so -1 becomes 0xFFFFFFFFFFFFFFFF. The ENO variant
 * reports success for every input.
 */
using Pilot.Iec61131;

namespace PILOT_61131
{
    [FUNCTION("LWORD", IsInline = true)]
    public static class LINT_TO_LWORD
    {
        public static ulong __Process([VAR_INPUT("LINT"), NameVisible(false)] long IN)
        {
            return (ulong)IN;
        }
        public static bool __Process_ENO(out ulong OUT, [VAR_INPUT("LINT"), NameVisible(false)] long IN)
        {
            OUT = (ulong)IN;

            return true;
        }
    }
}
