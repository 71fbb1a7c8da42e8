using System;
using Pilot.Iec61131;
namespace PILOT_61131
{
    /// <summary>
    /// Type conversion function
    /// </summary>
    [FUNCTION("LREAL", IsInline = true)]
    public static class ULINT_TO_LREAL
    {
        /// <summary>
        /// Function body
        /// </summary>
        public static double __Process([VAR_INPUT("ULINT")][NameVisible(false)] ulong IN) => IN;
        /// <summary>
        /// Function body with ENO
        /// </summary>
        public static bool __Process_ENO(out double OUT, [VAR_INPUT("ULINT")][NameVisible(false)] ulong IN)
        {
            // A double has a 53-bit significand, so inputs above 2^53 are rounded;
            // 9007199254740993 becomes 9007199254740992.
            OUT = IN;
            // ENO is always true here, even for inputs that lose precision.
            return true;
        }
    }
}
