/*
 * Zero-extends a DWORD into a 64-bit ULINT through an implicit conversion. __Process returns it,
 * and __Process_ENO writes it to OUT.
 */
using System.Runtime.CompilerServices;
using Pilot.Iec61131;
using static System.Math;

namespace PILOT_61131
{
    [FUNCTION("ULINT", IsInline = true)]
    public static class DWORD_TO_ULINT
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static ulong __Process([VAR_INPUT("DWORD")]
            [NameVisible(false)]
            uint IN)
        {
            return IN;
        }

        public static bool __Process_ENO(out ulong OUT,
            [VAR_INPUT("DWORD")] [NameVisible(false)]
            uint IN)
        {
            OUT = IN;
            // Every DWORD fits, so ENO is always true.
            return true;
        }
    }
}
