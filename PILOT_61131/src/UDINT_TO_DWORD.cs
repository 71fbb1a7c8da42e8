using System;
using Pilot.Iec61131;
namespace PILOT_61131
{
    /// <summary>
    /// Type conversion function
    /// </summary>
    [FUNCTION("DWORD", IsInline = true)]
    public static class UDINT_TO_DWORD
    {
        /// <summary>
        /// Function body
        /// </summary>
        public static uint __Process([VAR_INPUT("UDINT")][NameVisible(false)] uint IN) => IN;
        /// <summary>
        /// Function body with ENO
        /// </summary>
        public static bool __Process_ENO(out uint OUT, [VAR_INPUT("UDINT")][NameVisible(false)] uint IN)
        {
            // Same width and unsignedness, so the value passes through unchanged.
            OUT = IN;
            // No UDINT value can be lost in a DWORD, so ENO is always true.
            return true;
        }
    }
}
