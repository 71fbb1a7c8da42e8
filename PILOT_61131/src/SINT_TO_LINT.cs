using System;
using Pilot.Iec61131;
namespace PILOT_61131
{
    /// <summary>
    /// Type conversion function
    /// </summary>
    [FUNCTION("LINT", IsInline = true)]
    public static class SINT_TO_LINT
    {
        /// <summary>
        /// Function body
        /// </summary>
        public static long __Process([VAR_INPUT("SINT")][NameVisible(false)] sbyte IN) => IN;
        /// <summary>
        /// Function body with ENO
        /// </summary>
        public static bool __Process_ENO(out long OUT, [VAR_INPUT("SINT")][NameVisible(false)] sbyte IN)
        {
            // Widening keeps the sign and value exactly for every SINT input.
            OUT = IN;
            // No SINT value is outside the LINT range, so ENO is always true.
            return true;
        }
    }
}
