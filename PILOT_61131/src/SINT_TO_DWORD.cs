using System;
using Pilot.Iec61131;
namespace PILOT_61131
{
    /// <summary>
    /// Type conversion function
    /// </summary>
    [FUNCTION("DWORD", IsInline = true)]
    public static class SINT_TO_DWORD
    {
        /// <summary>
        /// Function body
        /// </summary>
        public static uint __Process([VAR_INPUT("SINT")][NameVisible(false)] sbyte IN) => (uint)IN;
        /// <summary>
        /// Function body with ENO
        /// </summary>
        public static bool __Process_ENO(out uint OUT,  [VAR_INPUT("SINT")][NameVisible(false)] sbyte IN)
        {
            // Sign extension then reinterpretation maps -1 to 4294967295, since DWORD holds the
            // bit pattern.
            OUT = (uint)IN;
            // ENO is always true, negative inputs included, because the bits are kept.
            return true;
        }
    }
}
