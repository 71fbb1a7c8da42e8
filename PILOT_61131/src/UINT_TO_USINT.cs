using System;
using Pilot.Iec61131;
namespace PILOT_61131
{
    /// <summary>
    /// Type conversion function
    /// </summary>
    [FUNCTION("USINT", IsInline = true)]
    public static class UINT_TO_USINT
    {
        /// <summary>
        /// Function body
        /// </summary>
        public static byte __Process([VAR_INPUT("UINT")][NameVisible(false)] ushort IN) => (byte)IN;
        /// <summary>
        /// Function body with ENO
        /// </summary>
        public static bool __Process_ENO(out byte OUT,[VAR_INPUT("UINT")][NameVisible(false)] ushort IN)
        {
            // Keeps only the low 8 bits, so 256 becomes 0 and 1000 becomes 232.
            OUT = (byte)IN;
            // ENO is true only up to 255; OUT still holds the truncated value when ENO is false.
            return (IN <= byte.MaxValue);
        }
    }
}
