/*
 * Converts a BYTE to a REAL float. __Process returns it directly, and __Process_ENO writes it to
 * OUT.
 */
using System.Runtime.CompilerServices;
using Pilot.Iec61131;
using static System.Math;

namespace PILOT_61131
{
    [FUNCTION("REAL", IsInline = true)]
    public static class BYTE_TO_REAL
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static float __Process([VAR_INPUT("BYTE")][NameVisible(false)]
            byte IN)
        {
            return (float) IN;
        }

        public static bool __Process_ENO(out float OUT,
            [VAR_INPUT("BYTE")][NameVisible(false)] byte IN)
        {
            OUT = (float) IN;
            // All values from 0 to 255 are exact in a float, so ENO is always true.
            return true;
        }
    }
}
