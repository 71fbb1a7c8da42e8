using System;
using Pilot.Iec61131;
namespace PILOT_61131
{
    /// <summary>
    /// Type conversion function
    /// </summary>
    [FUNCTION("UINT", IsInline = true)]
    public static class UDINT_TO_UINT
    {
        /// <summary>
        /// Function body
        /// </summary>
        public static ushort __Process([VAR_INPUT("UDINT")][NameVisible(false)] uint IN) => (ushort)IN;
        /// <summary>
        /// Function body with ENO
        /// </summary>
        public static bool __Process_ENO(out ushort OUT, [VAR_INPUT("UDINT")][NameVisible(false)] uint IN)
        {
            // Keeps only the low 16 bits, so 65536 becomes 0 and 65537 becomes 1.
            OUT = (ushort)IN;
            // ENO is true only up to 65535; OUT still holds the truncated value when ENO is false.
            return (IN <= ushort.MaxValue);
        }
    }
}
