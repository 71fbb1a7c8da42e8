/*
 * Converts a REAL to a 16-bit unsigned value by rounding half away from zero, and the ENO variant
 * also reports whether the input lies in the UINT range.
 */
using System;
using Pilot.Iec61131;
namespace PILOT_61131
{
    /// <summary>
    /// Type conversion function
    /// </summary>
    [FUNCTION("UINT", IsInline = true)]
    public static class REAL_TO_UINT
    {
        /// <summary>
        /// Function body
        /// </summary>
        public static ushort __Process([VAR_INPUT("REAL")][NameVisible(false)] float IN)
        {
            if (IN > 0)
            {
                // Adding 0.5 before the truncating cast rounds to nearest, so 2.5 becomes 3.0 and
                // then 3.
                return (ushort)(IN + 0.5f);
            }
            return (ushort)(IN - 0.5f);
        }
        /// <summary>
        /// Function body
        /// </summary>
        public static bool __Process_ENO(out ushort OUT, [VAR_INPUT("REAL")][NameVisible(false)] float IN)
        { 
            OUT = (IN > 0) ? (ushort)(IN + 0.5f) : (ushort)(IN - 0.5f);
            return (IN <= ushort.MaxValue && IN >= 0);
        }
    }
}
