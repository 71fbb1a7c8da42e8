/*
 * Rounds a REAL half away from zero into a byte, and the ENO variant reports whether the input
 * lies within 0 to 255.
 */
using System;
using Pilot.Iec61131;
namespace PILOT_61131
{
    /// <summary>
    /// Type conversion function
    /// </summary>
    [FUNCTION("USINT", IsInline = true)]
    public static class REAL_TO_USINT
    {
        /// <summary>
        /// Function body
        /// </summary>
        public static byte __Process([VAR_INPUT("REAL")][NameVisible(false)] float IN)
        {
            if (IN > 0)
            {
                return (byte)(IN + 0.5f);
            }
            return (byte)(IN - 0.5f); 
        }
        /// <summary>
        /// Function body
        /// </summary>
        public static bool __Process_ENO(out byte OUT, [VAR_INPUT("REAL")][NameVisible(false)] float IN)
        {
            OUT = (IN > 0) ? (byte)(IN + 0.5f) : (byte)(IN - 0.5f);
            // OUT is written even when ENO is false, and NaN fails both comparisons, so it also
            // yields false.
            return (IN <= byte.MaxValue && IN >= 0);
        }
    }
}
