/*
 * Passes a BYTE through unchanged as a USINT, because both are unsigned 8-bit values.
 * __Process_ENO copies it to OUT.
 */
using System.Runtime.CompilerServices;
using Pilot.Iec61131;
using static System.Math;

namespace PILOT_61131
{
    [FUNCTION("USINT", IsInline = true)]
    public static class BYTE_TO_USINT
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static byte __Process([VAR_INPUT("BYTE")][NameVisible(false)]
            byte IN)
        {
            return IN;
        }

        public static bool __Process_ENO(out byte OUT,
            [VAR_INPUT("BYTE")][NameVisible(false)] byte IN)
        {
            OUT = IN;
            // Nothing can be lost, so ENO is always true.
            return true;
        }
    }
}
