using System;
using Pilot.Iec61131;
namespace PILOT_61131
{
    /// <summary>
    /// Type conversion function
    /// </summary>
    [FUNCTION("BYTE", IsInline = true)]
    public static class ULINT_TO_BYTE
    {
        /// <summary>
        /// Function body
        /// </summary>
        public static byte __Process([VAR_INPUT("ULINT")][NameVisible(false)] ulong IN) => (byte)IN;
        /// <summary>
        /// Function body with ENO
        /// </summary>
        public static bool __Process_ENO(out byte OUT, [VAR_INPUT("ULINT")][NameVisible(false)] ulong IN)
        {
            // Keeps only the low 8 bits, so 256 becomes 0 and 4096 becomes 0.
            OUT = (byte)IN;
            // ENO is true only up to 255; OUT holds the truncated value regardless.
            return (IN <= byte.MaxValue);
        }
    }
}
