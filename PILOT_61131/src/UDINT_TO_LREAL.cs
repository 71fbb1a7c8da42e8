using System;
using Pilot.Iec61131;
namespace PILOT_61131
{
    /// <summary>
    /// Type conversion function
    /// </summary>
    [FUNCTION("LREAL", IsInline = true)]
    public static class UDINT_TO_LREAL
    {
        /// <summary>
        /// Function body
        /// </summary>
        public static double __Process([VAR_INPUT("UDINT")][NameVisible(false)] uint IN) => IN;
        /// <summary>
        /// Function body with ENO
        /// </summary>
        public static bool __Process_ENO(out double OUT, [VAR_INPUT("UDINT")][NameVisible(false)] uint IN)
        {
            // A double represents every 32-bit unsigned integer exactly.
            OUT = IN;
            // The conversion is exact for every input, so ENO is always true.
            return true;
        }
    }
}
