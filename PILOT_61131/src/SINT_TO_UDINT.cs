using System;
using Pilot.Iec61131;
namespace PILOT_61131
{
    /// <summary>
    /// Type conversion function
    /// </summary>
    [FUNCTION("UDINT", IsInline = true)]
    public static class SINT_TO_UDINT
    {
        /// <summary>
        /// Function body
        /// </summary>
        public static uint __Process([VAR_INPUT("SINT")][NameVisible(false)] sbyte IN) => (uint)IN;
        /// <summary>
        /// Function body with ENO
        /// </summary>
        public static bool __Process_ENO(out uint OUT, [VAR_INPUT("SINT")][NameVisible(false)] sbyte IN)
        {
            // Negative inputs sign-extend and wrap, so -1 becomes 4294967295.
            OUT = (uint)IN;
            // ENO flags negative inputs as out of range, but OUT is still written with the wrapped
            // value.
            return (IN >= 0);
        }
    }
}
