using System;
using Pilot.Iec61131;
namespace PILOT_61131
{
    /// <summary>
    /// Type conversion function
    /// </summary>
    [FUNCTION("LINT", IsInline = true)]
    public static class ULINT_TO_LINT
    {
        /// <summary>
        /// Function body
        /// </summary>
        public static long __Process([VAR_INPUT("ULINT")][NameVisible(false)] ulong IN) => (long)IN;
        /// <summary>
        /// Function body with ENO
        /// </summary>
        public static bool __Process_ENO(out long OUT, [VAR_INPUT("ULINT")][NameVisible(false)] ulong IN)
        {
            // Values above long.MaxValue reinterpret as negative, so 18446744073709551615 becomes
            // -1.
            OUT = (long)IN;
            // ENO is true only up to long.MaxValue; OUT keeps the reinterpreted value otherwise.
            return (IN <= long.MaxValue);
        }
    }
}
