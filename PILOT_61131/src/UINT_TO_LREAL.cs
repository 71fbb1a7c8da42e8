using System;
using Pilot.Iec61131;
namespace PILOT_61131
{
    /// <summary>
    /// Type conversion function
    /// </summary>
    [FUNCTION("LREAL", IsInline = true)]
    public static class UINT_TO_LREAL
    {
        /// <summary>
        /// Function body
        /// </summary>
        public static double __Process([VAR_INPUT("UINT")][NameVisible(false)] ushort IN) => IN;
        /// <summary>
        /// Function body with ENO
        /// </summary>
        public static bool __Process_ENO(out double OUT,[VAR_INPUT("UINT")][NameVisible(false)] ushort IN)
        {
            // A double represents every value from 0 to 65535 exactly.
            OUT = IN;
            // The conversion is exact for every input, so ENO is always true.
            return true;
        }
    }
}
