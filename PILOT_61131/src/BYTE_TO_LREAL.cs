/*
 * Converts a BYTE to an LREAL double: __Process returns the widened value, and __Process_ENO
 * writes the same value to OUT and reports success.
 */
using System.Runtime.CompilerServices;
using Pilot.Iec61131;
using static System.Math;

namespace PILOT_61131
{
    [FUNCTION("LREAL", IsInline = true)]
    public static class BYTE_TO_LREAL
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static double __Process([VAR_INPUT("BYTE")][NameVisible(false)]
            byte IN)
        {
            return (double) IN;
        }

        public static bool __Process_ENO(out double OUT,
            [VAR_INPUT("BYTE")][NameVisible(false)] byte IN)
        {
            OUT = (double) IN;
            // Every byte from 0 to 255 is exact as a double, so ENO is always true.
            return true;
        }
    }
}
