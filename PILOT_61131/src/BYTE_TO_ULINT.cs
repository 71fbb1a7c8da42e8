/*
 * Zero-extends a BYTE to a 64-bit ULINT. __Process returns the value, and __Process_ENO writes it
 * to OUT.
 */
using System.Runtime.CompilerServices;
using Pilot.Iec61131;
using static System.Math;

namespace PILOT_61131
{
    [FUNCTION("ULINT", IsInline = true)]
    public static class BYTE_TO_ULINT
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static ulong __Process([VAR_INPUT("BYTE")][NameVisible(false)]
            byte IN)
        {
            return (ulong) IN;
        }

        public static bool __Process_ENO(out ulong OUT,
            [VAR_INPUT("BYTE")][NameVisible(false)] byte IN)
        {
            OUT = (ulong) IN;
            // Widening cannot lose bits, so ENO is always true.
            return true;
        }
    }
}
