/*
 * Zero-extends a DWORD into a 64-bit LWORD, so the upper 32 bits of the result are always zero.
 */
using System.Runtime.CompilerServices;
using Pilot.Iec61131;
using static System.Math;

namespace PILOT_61131
{
    [FUNCTION("LWORD", IsInline = true)]
    public static class DWORD_TO_LWORD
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
            // No bits are lost, so ENO is always true.
            return true;
        }
    }
}
