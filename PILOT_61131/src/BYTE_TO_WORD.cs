/*
 * Zero-extends a BYTE to a 16-bit WORD. __Process returns the value, and __Process_ENO writes it
 * to OUT.
 */
using System.Runtime.CompilerServices;
using Pilot.Iec61131;
using static System.Math;

namespace PILOT_61131
{
    [FUNCTION("WORD", IsInline = true)]
    public static class BYTE_TO_WORD
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static ushort __Process([VAR_INPUT("BYTE")][NameVisible(false)]
            byte IN)
        {
            return (ushort) IN;
        }

        public static bool __Process_ENO(out ushort OUT,
            [VAR_INPUT("BYTE")][NameVisible(false)] byte IN)
        {
            OUT = (ushort) IN;
            // Every byte fits in 16 bits, so ENO is always true.
            return true;
        }
    }
}
