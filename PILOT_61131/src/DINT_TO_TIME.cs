using System.Runtime.CompilerServices;
using Pilot.Iec61131;
using static System.Math;

namespace PILOT_61131
{
    /// <summary>
    /// TIME in milliseconds; a negative DINT keeps its bits.
    /// </summary>
    [FUNCTION("TIME", IsInline = true)]
    public static class DINT_TO_TIME
    {
        /// <summary>
        /// No ENO variant is defined for this conversion, only the plain __Process method.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static uint __Process([VAR_INPUT("DINT")][NameVisible(false)]
            int IN)
        {
            var TIME = IN;
            return (uint) TIME;
        }
    }
}
