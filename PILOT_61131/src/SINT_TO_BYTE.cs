using System;
using Pilot.Iec61131;
namespace PILOT_61131
{
    /// <summary>
    /// Type conversion function
    /// </summary>
    [FUNCTION("BYTE", IsInline = true)]
    public static class SINT_TO_BYTE
    {
        /// <summary>
        /// Function body
        /// </summary>
        public static byte __Process([VAR_INPUT("SINT")][NameVisible(false)] sbyte IN) => (byte)IN;
        /// <summary>
        /// Function body with ENO
        /// </summary>
        public static bool __Process_ENO(out byte OUT, [VAR_INPUT("SINT")][NameVisible(false)] sbyte IN)
        {
            // The cast reinterprets the two's-complement bits, so -1 becomes 255 and -128 becomes
            // 128.
            OUT = (byte)IN;
            // ENO stays true even for negative inputs because BYTE is treated as a bit pattern.
            return true;
        }
    }
}
