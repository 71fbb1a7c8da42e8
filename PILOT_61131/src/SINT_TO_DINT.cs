using System;
using Pilot.Iec61131;
namespace PILOT_61131
{
    /// <summary>
    /// Type conversion function
    /// </summary>
    [FUNCTION("DINT", IsInline = true)]
    public static class SINT_TO_DINT
    {
        /// <summary>
        /// Function body
        /// </summary>
        public static int __Process([VAR_INPUT("SINT")][NameVisible(false)] sbyte IN) => IN;
        /// <summary>
        /// Function body with ENO
        /// </summary>
        public static bool __Process_ENO(out int OUT, [VAR_INPUT("SINT")][NameVisible(false)] sbyte IN)
        {
            // Widening conversion keeps the sign, so every SINT value is represented exactly.
            OUT = IN;
            // No SINT value can overflow DINT, so ENO is always true.
            return true;
        }
    }
}
