/*
 * Rounds a REAL half away from zero into a 16-bit WORD, with an ENO variant that flags inputs
 * outside 0 to 65535.
 */
using System;
using Pilot.Iec61131;
namespace PILOT_61131
{
    /// <summary>
    /// Type conversion function
    /// </summary>
    [FUNCTION("WORD", IsInline = true)]
    public static class REAL_TO_WORD
    {
        /// <summary>
        /// Function body
        /// </summary>
        public static ushort __Process([VAR_INPUT("REAL")][NameVisible(false)] float IN)
        {
            if (IN > 0)
            {
                return (ushort)(IN + 0.5f);
            }
            // Inputs of zero or less subtract 0.5 instead, so -0.4 becomes -0.9 and truncates to
            // 0.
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
