using System;
using Pilot.Iec61131;
namespace PILOT_61131
{
    /// <summary>
    /// Type conversion function
    /// </summary>
    [FUNCTION("REAL", IsInline = true)]
    public static class SINT_TO_REAL
    {
        /// <summary>
        /// Function body
        /// </summary>
        public static float __Process([VAR_INPUT("SINT")][NameVisible(false)] sbyte IN) => IN;
        /// <summary>
        /// Function body with ENO
        /// </summary>
        public static bool __Process_ENO(out float OUT, [VAR_INPUT("SINT")][NameVisible(false)] sbyte IN)
        {
            // Every value from -128 to 127 is exactly representable as a float.
            OUT = IN;
            // The conversion is exact for every SINT input, so ENO is always true.
            return true;
        }
    }
}
