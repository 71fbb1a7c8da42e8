using System;
using Pilot.Iec61131;
namespace PILOT_61131
{
    /// <summary>
    /// Type conversion function
    /// </summary>
    [FUNCTION("LINT", IsInline = true)]
    public static class UINT_TO_LINT
    {
        /// <summary>
        /// Function body
        /// </summary>
        public static long __Process([VAR_INPUT("UINT")][NameVisible(false)] ushort IN) => IN;
        /// <summary>
        /// Function body with ENO
        /// </summary>
        public static bool __Process_ENO(out long OUT,[VAR_INPUT("UINT")][NameVisible(false)] ushort IN)
        {
            // Widening keeps every UINT value exactly.
            OUT = IN;
            // No UINT value exceeds the LINT range, so ENO is always true.
            return true;
        }
    }
}
