using System;
using Pilot.Iec61131;
namespace PILOT_61131
{
    /// <summary>
    /// Type conversion function
    /// </summary>
    [FUNCTION("ULINT", IsInline = true)]
    public static class UDINT_TO_ULINT
    {
        /// <summary>
        /// Function body
        /// </summary>
        public static ulong __Process([VAR_INPUT("UDINT")][NameVisible(false)] uint IN) => IN;
        /// <summary>
        /// Function body with ENO
        /// </summary>
        public static bool __Process_ENO(out ulong OUT, [VAR_INPUT("UDINT")][NameVisible(false)] uint IN)
        {
            // Zero-extended to 64 bits with the value unchanged.
            OUT = IN;
            // Every UDINT value fits in a ULINT, so ENO is always true.
            return true;
        }
    }
}
