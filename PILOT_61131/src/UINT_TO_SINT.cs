using System;
using Pilot.Iec61131;
namespace PILOT_61131
{
    /// <summary>
    /// Type conversion function
    /// </summary>
    [FUNCTION("SINT", IsInline = true)]
    public static class UINT_TO_SINT
    {
        /// <summary>
        /// Function body
        /// </summary>
        public static sbyte __Process([VAR_INPUT("UINT")][NameVisible(false)] ushort IN) => (sbyte)IN;
        /// <summary>
        /// Function body with ENO
        /// </summary>
        public static bool __Process_ENO(out sbyte OUT,[VAR_INPUT("UINT")][NameVisible(false)] ushort IN)
        {
            // Keeps the low 8 bits as signed, so 128 becomes -128 and 256 becomes 0.
            OUT = (sbyte)IN;
            // ENO is true only up to 127; OUT is written with the truncated value regardless.
            return (IN <= sbyte.MaxValue);
        }
    }
}
