using System;
using Pilot.Iec61131;
namespace PILOT_61131
{
    /// <summary>
    /// Type conversion function
    /// </summary>
    [FUNCTION("REAL", IsInline = true)]
    public static class UDINT_TO_REAL
    {
        /// <summary>
        /// Function body
        /// </summary>
        public static float __Process([VAR_INPUT("UDINT")][NameVisible(false)] uint IN) => (float)IN;
        /// <summary>
        /// Function body with ENO
        /// </summary>
        public static bool __Process_ENO(out float OUT, [VAR_INPUT("UDINT")][NameVisible(false)] uint IN)
        {
            // A float holds a 24-bit significand, so larger inputs are rounded; 16777217 becomes
            // 16777216.
            OUT = (float)IN;
            // ENO is true only up to 16777216 (2^24), where every integer is exact as a float.
            return (IN <= 16_777_216);
        }
    }
}
