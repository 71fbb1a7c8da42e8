using System;
using Pilot.Iec61131;
namespace PILOT_61131
{
    /// <summary>
    /// Type conversion function
    /// </summary>
    [FUNCTION("INT", IsInline = true)]
    public static class UINT_TO_INT
    {
        /// <summary>
        /// Function body
        /// </summary>
        public static short __Process([VAR_INPUT("UINT")][NameVisible(false)] ushort IN) => (short)IN;
        /// <summary>
        /// Function body with ENO
        /// </summary>
        public static bool __Process_ENO(out short OUT,[VAR_INPUT("UINT")][NameVisible(false)] ushort IN)
        {
            // Values above 32767 reinterpret as negative, so 32768 becomes -32768 and 65535
            // becomes -1.
            OUT = (short)IN;
            // ENO is true only up to 32767; OUT holds the reinterpreted value either way.
            return (IN <= short.MaxValue);
        }
    }
}
