using System;
using Pilot.Iec61131;
namespace PILOT_61131
{
    /// <summary>
    /// Type conversion function
    /// </summary>
    [FUNCTION("BYTE", IsInline = true)]
    public static class UINT_TO_BYTE
    {
        /// <summary>
        /// Function body
        /// </summary>
        public static byte __Process([VAR_INPUT("UINT")][NameVisible(false)] ushort IN) => (byte)IN;
        /// <summary>
        /// Function body with ENO
        /// </summary>
        public static bool __Process_ENO(out byte OUT, [VAR_INPUT("UINT")][NameVisible(false)] ushort IN)
        {
            // Keeps only the low 8 bits, so 256 becomes 0 and 257 becomes 1.
            OUT = (byte)IN;
            // The IN >= 0 test always holds for ushort, so only the upper bound of 255 decides
            // ENO.
            return (IN>=0 && IN <= byte.MaxValue);
        }
    }
}
