using System;
using Pilot.Iec61131;
namespace PILOT_61131
{
    /// <summary>
    /// Type conversion function
    /// </summary>
    [FUNCTION("SINT", IsInline = true)]
    public static class UDINT_TO_SINT
    {
        /// <summary>
        /// Function body
        /// </summary>
        public static sbyte __Process([VAR_INPUT("UDINT")][NameVisible(false)] uint IN) => (sbyte)IN;
        /// <summary>
        /// Function body 
        /// </summary>
        public static bool __Process_ENO(out sbyte OUT, [VAR_INPUT("UDINT")][NameVisible(false)] uint IN)
        {
            // Keeps the low 8 bits as signed, so 128 becomes -128 and 255 becomes -1.
            OUT = (sbyte)IN;
            // ENO is true only up to 127; OUT holds the truncated value even when ENO is false.
            return (IN <= sbyte.MaxValue);
        }
    }
}
