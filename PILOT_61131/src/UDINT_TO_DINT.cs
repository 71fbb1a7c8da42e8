using System;
using Pilot.Iec61131;
namespace PILOT_61131
{
    /// <summary>
    /// Type conversion function
    /// </summary>
    [FUNCTION("DINT", IsInline = true)]
    public static class UDINT_TO_DINT
    {
        /// <summary>
        /// Function body
        /// </summary>
        public static int __Process([VAR_INPUT("UDINT")][NameVisible(false)] uint IN) => (int)IN;
        /// <summary>
        /// Function body with ENO
        /// </summary>
        public static bool __Process_ENO(out int OUT,[VAR_INPUT("UDINT")][NameVisible(false)] uint IN)
        {
            // Values above 2147483647 reinterpret as negative, so 4294967295 becomes -1.
            OUT = (int)IN;
            // ENO is false above int.MaxValue while OUT still holds the reinterpreted value.
            return (IN <= int.MaxValue);
        }
    }
}
