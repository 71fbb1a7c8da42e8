using System;
using Pilot.Iec61131;
namespace PILOT_61131
{
    /// <summary>
    /// Type conversion function
    /// </summary>
    [FUNCTION("ULINT", IsInline = true)]
    public static class REAL_TO_ULINT
    {
        /// <summary>
        /// Function body
        /// </summary>
        public static ulong __Process([VAR_INPUT("REAL")][NameVisible(false)] float IN)
        {
            // Adding 0.5 before the truncating cast rounds positive inputs to the nearest integer,
            // so 7.5 gives 8.
            if (IN > 0)
            {
                return (ulong)(IN + 0.5f);
            }
            // Zero and negative inputs subtract 0.5 so truncation rounds away from zero.
            return (ulong)(IN - 0.5f);
        }
        /// <summary>
        /// Function body
        /// </summary>
        public static bool __Process_ENO(out ulong OUT, [VAR_INPUT("REAL")][NameVisible(false)] float IN)
        {
            // Rounds the same way as __Process, so OUT matches it for every input.
            OUT = (IN > 0) ? (ulong)(IN + 0.5f) : (ulong)(IN - 0.5f);
            // The ULINT range, 0 up to, but not including, 2^64.
            return (IN >= 0.0f) && (IN < 18446744073709551616.0f);
        }
    }
}
