using System;
using Pilot.Iec61131;
namespace PILOT_61131
{
    /// <summary>
    /// Type conversion function
    /// </summary>
    [FUNCTION("DINT", IsInline = true)]
    public static class ULINT_TO_DINT
    {
        /// <summary>
        /// Function body
        /// </summary>
        public static int __Process([VAR_INPUT("ULINT")][NameVisible(false)] ulong IN) => (int)IN;
        /// <summary>
        /// Function body with ENO
        /// </summary>
        public static bool __Process_ENO(out int OUT, [VAR_INPUT("ULINT")][NameVisible(false)] ulong IN)
        {
            // Keeps the low 32 bits as signed, so 2147483648 becomes -2147483648 and 4294967296
            // becomes 0.
            OUT = (int)IN;
            // ENO is true only up to int.MaxValue; OUT is written even when ENO is false.
            return (IN <= int.MaxValue);
        }
    }
}
