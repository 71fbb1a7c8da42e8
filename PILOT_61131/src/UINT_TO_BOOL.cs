using System;
using Pilot.Iec61131;
namespace PILOT_61131
{
    /// <summary>
    /// Type conversion function
    /// </summary>
    [FUNCTION("BOOL", IsInline = true)]
    public static class UINT_TO_BOOL
    {
        /// <summary>
        /// Function body
        /// </summary>
        public static bool __Process([VAR_INPUT("UINT")][NameVisible(false)] ushort IN) => IN != 0;
        /// <summary>
        /// Function body with bool ENO
        /// </summary>
        public static bool __Process_ENO(out bool OUT, [VAR_INPUT("UINT")][NameVisible(false)] ushort IN)
        {
            // Any nonzero value maps to true; only 0 gives false, matching __Process.
            OUT = (IN == 0) ? false : true;
            // Every UINT value has a BOOL result, so ENO is always true.
            return true;
        }
    }
}
