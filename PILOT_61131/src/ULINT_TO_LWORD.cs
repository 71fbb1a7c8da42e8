using System;
using Pilot.Iec61131;
namespace PILOT_61131
{
    /// <summary>
    /// Type conversion function
    /// </summary>
    [FUNCTION("LWORD", IsInline = true)]
    public static class ULINT_TO_LWORD
    {
        /// <summary>
        /// Function body
        /// </summary>
        public static ulong __Process([VAR_INPUT("ULINT")][NameVisible(false)] ulong IN) => IN;
        /// <summary>
        /// Function body with ENO
        /// </summary>
        public static bool __Process_ENO(out ulong OUT, [VAR_INPUT("ULINT")][NameVisible(false)] ulong IN)
        {
            // Same width and unsignedness, so the value passes through unchanged.
            OUT = IN;
            // Every ULINT value fits in an LWORD, so ENO is always true.
            return true;
        }
    }
}
