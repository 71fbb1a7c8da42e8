/*
 * Sign-extends an INT and reinterprets it as an unsigned 32-bit DWORD. __Process returns it, and
 * __Process_ENO writes it to OUT.
 */
using System.Runtime.CompilerServices;
using Pilot.Iec61131;
using static System.Math;

namespace PILOT_61131
{
    [FUNCTION("DWORD", IsInline = true)]
    public static class INT_TO_DWORD
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static uint __Process([VAR_INPUT("INT")] [NameVisible(false)]
            short IN)
        {
            return (uint) IN;
        }

        public static bool __Process_ENO(out uint OUT,
            [VAR_INPUT("INT")] [NameVisible(false)] short IN)
        {
            OUT = (uint) IN;
            // Negative inputs fill the upper bits, so -1 gives 4294967295, and ENO stays true.
            return true;
        }
    }
}
