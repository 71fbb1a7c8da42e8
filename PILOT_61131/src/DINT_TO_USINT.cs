/*
 * Keeps the low eight bits of a DINT as a USINT. __Process_ENO reports whether the input was
 * within 0 to 255.
 */
using System.Runtime.CompilerServices;
using Pilot.Iec61131;
using static System.Math;

namespace PILOT_61131
{
    [FUNCTION("USINT", IsInline = true)]
    public static class DINT_TO_USINT
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static byte __Process([VAR_INPUT("DINT")][NameVisible(false)]
            int IN)
        {
            return (byte) IN;
        }

        public static bool __Process_ENO(out byte OUT,
            [VAR_INPUT("DINT")][NameVisible(false)] int IN)
        {
            OUT = (byte) IN;
            // For example, -1 gives OUT 255 and ENO false, and 300 gives OUT 44 and ENO false.
            return IN >= 0 && !(IN > 255);
        }
    }
}
