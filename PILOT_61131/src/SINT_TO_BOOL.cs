using System;
using Pilot.Iec61131;
namespace PILOT_61131
{
    /// <summary>
    /// Type conversion function
    /// </summary>
    [FUNCTION("BOOL", IsInline = true)]
    public static class SINT_TO_BOOL
    {
        /// <summary>
        /// Function body
        /// </summary>
        public static bool __Process([VAR_INPUT("SINT")][NameVisible(false)] sbyte IN) => (IN == 0) ? false : true;
        /// <summary>
        /// Function body with ENO
        /// </summary>
        public static bool __Process_ENO(out bool OUT, [VAR_INPUT("SINT")][NameVisible(false)] sbyte IN)
        {
            // Every nonzero value, negative ones included, maps to true; only 0 maps to false.
            OUT = (IN == 0) ? false : true;
            // Every SINT value has a BOOL result, so ENO is always true.
            return true;
        }
    }
}
