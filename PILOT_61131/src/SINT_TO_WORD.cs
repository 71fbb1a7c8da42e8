using System;
using Pilot.Iec61131;
namespace PILOT_61131
{
    /// <summary>
    /// Type conversion function
    /// </summary>
    [FUNCTION("WORD", IsInline = true)]
    public static class SINT_TO_WORD
    {
        /// <summary>
        /// Function body
        /// </summary>
        public static ushort __Process([VAR_INPUT("SINT")][NameVisible(false)] sbyte IN) => (ushort)IN;
        /// <summary>
        /// Function body with ENO
        /// </summary>
        public static bool __Process_ENO(out ushort OUT, [VAR_INPUT("SINT")][NameVisible(false)] sbyte IN)
        {
            // Sign extension to 16 bits maps -1 to 65535, because WORD stores the bit pattern.
            OUT = (ushort)IN;
            // ENO is always true, because a bit-string target accepts negative inputs as patterns.
            return true;
        }
    }
}
