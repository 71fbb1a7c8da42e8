/*
 * Zero-extends a BYTE to a 32-bit UDINT. __Process returns the value, and __Process_ENO writes it
 * to OUT.
 */
using System.Runtime.CompilerServices;
using Pilot.Iec61131;
using static System.Math;

namespace PILOT_61131
{
    [FUNCTION("UDINT", IsInline = true)]
    public static class BYTE_TO_UDINT
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static uint __Process([VAR_INPUT("BYTE")][NameVisible(false)]
            byte IN)
        {
            return (uint) IN;
        }

        public static bool __Process_ENO(out uint OUT,
            [VAR_INPUT("BYTE")][NameVisible(false)] byte IN)
        {
            OUT = (uint) IN;
            // Widening cannot lose bits, so ENO is always true.
            return true;
        }
    }
}
