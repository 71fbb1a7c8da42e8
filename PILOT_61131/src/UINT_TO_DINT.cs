using System;
using Pilot.Iec61131;
namespace PILOT_61131
{
    /// <summary>
    /// Type conversion function
    /// </summary>
    [FUNCTION("DINT", IsInline = true)]
    public static class UINT_TO_DINT
    {
        /// <summary>
        /// Function body
        /// </summary>
        public static int __Process([VAR_INPUT("UINT")][NameVisible(false)] ushort IN) => IN;
        /// <summary>
        /// Function body with ENO
        /// </summary>
        public static bool __Process_ENO(out int OUT, [VAR_INPUT("UINT")][NameVisible(false)] ushort IN)
        {
            // Widening keeps every value from 0 to 65535 exactly.
            OUT = (int)IN;
            // No UINT value exceeds the DINT range, so ENO is always true.
            return true;
        }
    }
}
