using System;
using Pilot.Iec61131;
namespace PILOT_61131
{
    /// <summary>
    /// Type conversion function
    /// </summary>
    [FUNCTION("USINT", IsInline = true)]
    public static class SINT_TO_USINT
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
            // Negative inputs reinterpret their bits, so -1 becomes 255 and -128 becomes 128.
            OUT = (byte)IN;
            // ENO is false for negative inputs, but OUT keeps the reinterpreted byte.
            return (IN >= 0);
        }
    }
}
