using System;
using Pilot.Iec61131;
namespace PILOT_61131
{
    /// <summary>
    /// Type conversion function
    /// </summary>
    [FUNCTION("UINT", IsInline = true)]
    public static class SINT_TO_UINT
    {
        /// <summary>
        /// Function body
        /// </summary>
        public static ushort __Process([VAR_INPUT("SINT")][NameVisible(false)] sbyte IN) => (ushort)IN;
        /// <summary>
        /// Function body
        /// </summary>
        public static bool __Process_ENO(out ushort OUT, [VAR_INPUT("SINT")][NameVisible(false)] sbyte IN)
        {
            // Negative inputs wrap, so -1 becomes 65535 and -128 becomes 65408.
            OUT = (ushort)IN;
            // ENO is false for negative inputs; OUT still receives the wrapped value.
            return (IN >= 0);
        }
    }
}
