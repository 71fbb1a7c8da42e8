using System;
using Pilot.Iec61131;
namespace PILOT_61131
{
    /// <summary>
    /// Type conversion function
    /// </summary>
    [FUNCTION("DINT", IsInline = true)]
    public static class TIME_TO_DINT
    {
        /// <summary>
        /// Function body
        /// </summary>
        public static int __Process([VAR_INPUT("TIME")][NameVisible(false)] uint IN) => (int)IN;
    }
}
