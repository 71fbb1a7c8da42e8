using System;
using Pilot.Iec61131;
namespace PILOT_61131
{
    /// <summary>
    /// Type conversion function
    /// </summary>
    [FUNCTION("ULINT", IsInline = true)]
    public static class SINT_TO_ULINT
    {
        /// <summary>
        /// Function body
        /// </summary>
        public static ulong __Process([VAR_INPUT("SINT")][NameVisible(false)] sbyte IN) => (ulong)IN;
        /// <summary>
        /// Function body with ENO
        /// </summary>
        public static bool __Process_ENO(out ulong OUT, [VAR_INPUT("SINT")][NameVisible(false)] sbyte IN)
        {
            // Negative inputs sign-extend and wrap, so -1 becomes 18446744073709551615.
            OUT = (ulong)IN;
            // ENO is false only for negative inputs; OUT is written regardless.
            return (IN >= 0);
        }
    }
}
