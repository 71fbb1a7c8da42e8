using System;
using Pilot.Iec61131;
namespace PILOT_61131
{
    /// <summary>
    /// Type conversion function
    /// </summary>
    [FUNCTION("INT", IsInline = true)]
    public static class ULINT_TO_INT
    {
        /// <summary>
        /// Function body
        /// </summary>
        public static short __Process([VAR_INPUT("ULINT")][NameVisible(false)] ulong IN) => (short)IN;
        /// <summary>
        /// Function body with ENO
        /// </summary>
        public static bool __Process_ENO(out short OUT, [VAR_INPUT("ULINT")][NameVisible(false)] ulong IN)
        {
            // Keeps the low 16 bits as signed, so 32768 becomes -32768 and 65536 becomes 0.
            OUT = (short)IN;
            // The bound is cast to ulong so the comparison stays unsigned; ENO is true only up to
            // 32767.
            return (IN <= (ulong)short.MaxValue);
        }
    }
}
