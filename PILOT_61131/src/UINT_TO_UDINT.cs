using System;
using Pilot.Iec61131;
namespace PILOT_61131
{
    /// <summary>
    /// Type conversion function
    /// </summary>
    [FUNCTION("UDINT", IsInline = true)]
    public static class UINT_TO_UDINT
    {
        /// <summary>
        /// Function body
        /// </summary>
        public static uint __Process([VAR_INPUT("UINT")][NameVisible(false)] ushort IN) => IN;
        /// <summary>
        /// Function body with ENO
        /// </summary>
        public static bool __Process_ENO(out uint OUT, [VAR_INPUT("UINT")][NameVisible(false)] ushort IN)
        {
            // Zero-extended to 32 bits with the value unchanged.
            OUT = IN;
            // Every UINT value fits in a UDINT, so ENO is always true.
            return true;
        }
    }
}
