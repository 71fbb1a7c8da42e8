/*
 * Sign-extends an INT into a 64-bit ULINT. __Process_ENO reports false when the input is negative.
 */
using System.Runtime.CompilerServices;
using Pilot.Iec61131;
using static System.Math;

namespace PILOT_61131
{
    [FUNCTION("ULINT", IsInline = true)]
    public static class INT_TO_ULINT
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static ulong __Process([VAR_INPUT("INT")] [NameVisible(false)]
            short IN)
        {
            return (ulong) IN;
        }

        public static bool __Process_ENO(out ulong OUT,
            [VAR_INPUT("INT")] [NameVisible(false)] short IN)
        {
            OUT = (ulong) IN;
            // For example, -1 gives OUT 18446744073709551615 and ENO false.
            return IN >= 0;
        }
    }
}
