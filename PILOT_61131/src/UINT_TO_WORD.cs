using System;
using Pilot.Iec61131;
namespace PILOT_61131
{
    /// <summary>
    /// Type conversion function
    /// </summary>
    [FUNCTION("WORD", IsInline = true)]
    public static class UINT_TO_WORD
    {
        /// <summary>
        /// Function body
        /// </summary>
        public static ushort __Process([VAR_INPUT("UINT")][NameVisible(false)] ushort IN) => IN;
        /// <summary>
        /// Function body with ENO
        /// </summary>
        public static bool __Process_ENO(out ushort OUT, [VAR_INPUT("UINT")][NameVisible(false)] ushort IN)
        {
            // Same width and unsignedness, so the value passes through unchanged.
            OUT = IN;
            // Every UINT value fits in a WORD, so ENO is always true.
            return true;
        }
    }
}
