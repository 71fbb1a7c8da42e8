using System;
using Pilot.Iec61131;
namespace PILOT_61131
{
    /// <summary>
    /// Type conversion function
    /// </summary>
    [FUNCTION("INT", IsInline = true)]
    public static class UDINT_TO_INT
    {
        /// <summary>
        /// Function body
        /// </summary>
        public static short __Process([VAR_INPUT("UDINT")][NameVisible(false)] uint IN) => (short)IN;
        /// <summary>
        /// Function body with ENO
        /// </summary>
        public static bool __Process_ENO(out short OUT, [VAR_INPUT("UDINT")][NameVisible(false)] uint IN)
        {
            // Keeps the low 16 bits as signed, so 32768 becomes -32768 and 65536 becomes 0.
            OUT = (short)IN;
            // ENO is true only up to 32767; OUT holds the truncated value either way.
            return (IN <= short.MaxValue);
        }
    }
}
