using System;
using Pilot.Iec61131;
namespace PILOT_61131
{
    /// <summary>
    /// Type conversion function
    /// </summary>
    [FUNCTION("LWORD", IsInline = true)]
    public static class SINT_TO_LWORD
    {

        /// <summary>
        /// Function body
        /// </summary>
        public static ulong __Process([VAR_INPUT("SINT")][NameVisible(false)] sbyte IN) => (ulong)IN;
        /// <summary>
        /// Function body with ENO
        /// </summary>
        public static bool __Process_ENO(out ulong OUT, [VAR_INPUT("SINT")][NameVisible(false)] sbyte IN)
        {
            // The sign is extended to 64 bits, so -1 becomes 18446744073709551615 as a bit
            // pattern.
            OUT = (ulong)IN;
            // ENO is always true because LWORD keeps the bit pattern, negative inputs included.
            return true;
        }
    }
}
