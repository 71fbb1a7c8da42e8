/*
 * Reinterprets a LINT's bits as a ULINT, so -1 becomes 18446744073709551615. The ENO variant fails
 * only when IN is negative.
 */
using Pilot.Iec61131;


namespace PILOT_61131
{
    [FUNCTION("ULINT", IsInline = true)]
    public static class LINT_TO_ULINT
    {
        public static ulong __Process([VAR_INPUT("LINT"), NameVisible(false)] long IN)
        {
            return (ulong)IN;
        }

        public static bool __Process_ENO(out ulong OUT, [VAR_INPUT("LINT"), NameVisible(false)] long IN)
        {
            OUT = (ulong)IN;

            return IN >= 0;
        }
    }
}
