using System;
using Pilot.Iec61131;
namespace PILOT_61131
{
    /// <summary>
    /// Type conversion function
    /// </summary>
    [FUNCTION("BYTE", IsInline = true)]
    public static class UDINT_TO_BYTE
    {
        /// <summary>
        /// Function body
        /// </summary>
        public static byte __Process([VAR_INPUT("UDINT")][NameVisible(false)] uint IN) => (byte)IN;
        /// <summary>
        /// Function body with ENO
        /// </summary>
        public static bool __Process_ENO(out byte OUT, [VAR_INPUT("UDINT")][NameVisible(false)] uint IN)
        {
            // Keeps only the low 8 bits, so 256 becomes 0 and 300 becomes 44.
            OUT = (byte)IN;
            // ENO is true only up to 255; OUT holds the truncated value even when ENO is false.
            return (IN <= byte.MaxValue);
        }
    }
}
