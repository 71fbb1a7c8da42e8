using System;
using Pilot.Iec61131;
namespace PILOT_61131
{
    /// <summary>
    /// Type conversion function
    /// </summary>
    [FUNCTION("INT", IsInline = true)]
    public static class SINT_TO_INT
    {
        /// <summary>
        /// Function body
        /// </summary>
        public static short __Process([VAR_INPUT("SINT")][NameVisible(false)] sbyte IN) => IN;
        /// <summary>
        /// Function body with ENO
        /// </summary>
        public static bool __Process_ENO(out short OUT, [VAR_INPUT("SINT")][NameVisible(false)] sbyte IN)
        {
            // Widening keeps the sign and value exactly for every SINT input.
            OUT = IN;
            // No SINT value is outside the INT range, so ENO is always true.
            return true;
        }

    }
}
