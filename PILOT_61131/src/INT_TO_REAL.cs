/*
 * Converts an INT to a REAL float implicitly. __Process returns it, and __Process_ENO writes it to
 * OUT.
 */
using System.Runtime.CompilerServices;
using Pilot.Iec61131;
using static System.Math;

namespace PILOT_61131
{
    [FUNCTION("REAL", IsInline = true)]
    public static class INT_TO_REAL
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static float __Process([VAR_INPUT("INT")] [NameVisible(false)]
            short IN)
        {
            return IN;
        }

        public static bool __Process_ENO(out float OUT,
            [VAR_INPUT("INT")] [NameVisible(false)] short IN)
        {
            OUT = IN;
            // Every 16-bit integer fits a float's significand exactly, so ENO is always true.
            return true;
        }
    }
}
