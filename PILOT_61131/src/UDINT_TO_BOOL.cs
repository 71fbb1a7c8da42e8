using System;
using Pilot.Iec61131;
namespace PILOT_61131
{
    /// <summary>
    /// Type conversion function
    /// </summary>
    [FUNCTION("BOOL", IsInline = true)]
    public static class UDINT_TO_BOOL
    {
        /// <summary>
        /// Function body
        /// </summary>
        public static bool __Process([VAR_INPUT("UDINT")][NameVisible(false)] uint IN) => IN != 0;
        /// <summary>
        /// Function body with ENO
        /// </summary>
        public static bool __Process_ENO(out bool OUT, [VAR_INPUT("UDINT")][NameVisible(false)] uint IN)
        {
            // Any nonzero value maps to true; only 0 gives false.
            OUT = (IN == 0) ? false : true;
            // Every UDINT value has a BOOL result, so ENO is always true.
            return true;
        }
    }
}
