using System;
using Pilot.Iec61131;
namespace PILOT_61131
{
    /// <summary>
    /// Type conversion function
    /// </summary>
    [FUNCTION("DWORD", IsInline = true)]
    public static class ULINT_TO_DWORD
    {
        /// <summary>
        /// Function body
        /// </summary>
        public static uint __Process([VAR_INPUT("ULINT")][NameVisible(false)] ulong IN) => (uint)IN;
        /// <summary>
        /// Function body with ENO
        /// </summary>
        public static bool __Process_ENO(out uint OUT, [VAR_INPUT("ULINT")][NameVisible(false)] ulong IN)
        {
            // Keeps only the low 32 bits, so 4294967296 becomes 0.
            OUT = (uint)IN;
            // ENO is true only up to 4294967295; OUT holds the truncated value either way.
            return (IN <= uint.MaxValue);
        }
    }
}
