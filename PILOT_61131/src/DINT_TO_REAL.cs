/*
 * Converts a DINT to a REAL float implicitly. __Process_ENO also reports whether the value lies in
 * the range a float stores exactly.
 */
using System.Runtime.CompilerServices;
using Pilot.Iec61131;
using static System.Math;

namespace PILOT_61131
{
    [FUNCTION("REAL", IsInline = true)]
    public static class DINT_TO_REAL
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static float __Process([VAR_INPUT("DINT")] [NameVisible(false)]
            int IN)
        {
            return IN;
        }

        public static bool __Process_ENO(out float OUT,
            [VAR_INPUT("DINT")] [NameVisible(false)] int IN)
        {
            OUT = IN;
            // ENO holds for -16777216 to 16777216, where every integer fits the float's 24-bit
            // significand. For example, 16777217 rounds to 16777216 and clears ENO.
            return IN >= -0x1000000 && !(IN > 0x1000000);
        }
    }
}
