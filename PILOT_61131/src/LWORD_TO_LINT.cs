/*
 * Reinterprets an LWORD's 64 bits as a LINT, so 0xFFFFFFFFFFFFFFFF becomes -1. The ENO variant
 * reports whether the numeric value comes through unchanged.
 */
using Pilot.Iec61131;

namespace PILOT_61131
{
    [FUNCTION("LINT", IsInline = true)]
    public static class LWORD_TO_LINT
    {
        public static long __Process([VAR_INPUT("LWORD"), NameVisible(false)] ulong IN)
        {
            return (long)IN;
        }

        public static bool __Process_ENO(out long OUT, [VAR_INPUT("LWORD"), NameVisible(false)] ulong IN)
        {
            OUT = (long)IN;

            // Values at 2^63 and above turn negative and fail.
            return IN <= long.MaxValue;
        }
    }
}
