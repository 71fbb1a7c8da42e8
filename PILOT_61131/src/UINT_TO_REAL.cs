using System;
using Pilot.Iec61131;
namespace PILOT_61131
{
    /// <summary>
    /// Type conversion function
    /// </summary>
    [FUNCTION("REAL", IsInline = true)]
    public static class UINT_TO_REAL
    {
        /// <summary>
        /// Function body
        /// </summary>
        public static float __Process([VAR_INPUT("UINT")][NameVisible(false)] ushort IN) => IN;
        /// <summary>
        /// Function body with ENO
        /// </summary>
        public static bool __Process_ENO(out float OUT, [VAR_INPUT("UINT")][NameVisible(false)] ushort IN)
        {
            // A float holds every integer from 0 to 65535 exactly, since all are below 2^24.
            OUT = IN;
            // The conversion is exact for every UINT input, so ENO is always true.
            return true;
        }
    }
}
