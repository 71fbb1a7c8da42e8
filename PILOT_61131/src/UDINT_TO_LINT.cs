using System;
using Pilot.Iec61131;
namespace PILOT_61131
{
    /// <summary>
    /// Type conversion function
    /// </summary>
    [FUNCTION("LINT", IsInline = true)]
    public static class UDINT_TO_LINT
    {
        /// <summary>
        /// Function body
        /// </summary>
        public static long __Process([VAR_INPUT("UDINT")][NameVisible(false)] uint IN) => IN;
        /// <summary>
        /// Function body with ENO
        /// </summary>
        public static bool __Process_ENO(out long OUT, [VAR_INPUT("UDINT")][NameVisible(false)] uint IN)
        {
            // Widening to 64 bits keeps every UDINT value exactly.
            OUT = IN;
            // No UDINT value exceeds the LINT range, so ENO is always true.
            return true;
        }
    }
}
