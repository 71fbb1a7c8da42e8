using System;
using Pilot.Iec61131;
namespace PILOT_61131
{
    /// <summary>
    /// Type conversion function
    /// </summary>
    [FUNCTION("LWORD", IsInline = true)]
    public static class UINT_TO_LWORD
    {
        /// <summary>
        /// Function body
        /// </summary>
        public static ulong __Process([VAR_INPUT("UINT")][NameVisible(false)] ushort IN) => IN;
        /// <summary>
        /// Function body with ENO
        /// </summary>
        public static bool __Process_ENO(out ulong OUT,[VAR_INPUT("UINT")][NameVisible(false)] ushort IN)
        {
            // Zero-extended to 64 bits with the value unchanged.
            OUT = IN;
            // Every UINT value fits in an LWORD, so ENO is always true.
            return true;
        }
    }
}
