/*
 * Sign-extends an INT into a 64-bit unsigned LWORD. __Process returns the result, and
 * __Process_ENO writes it to OUT.
 */
using System.Runtime.CompilerServices;
using Pilot.Iec61131;
using static System.Math;

namespace PILOT_61131
{
    [FUNCTION("LWORD", IsInline = true)]
    public static class INT_TO_LWORD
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
            // For example, -1 gives 0xFFFFFFFFFFFFFFFF, and ENO is still true.
            return true;
        }
    }
}
