/*
 * Narrows a DINT to a 16-bit INT by keeping the low bits. __Process_ENO also reports whether the
 * input fit.
 */
using System.Runtime.CompilerServices;
using Pilot.Iec61131;
using static System.Math;

namespace PILOT_61131
{
    [FUNCTION("INT", IsInline = true)]
    public static class DINT_TO_INT
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static short __Process([VAR_INPUT("DINT")] [NameVisible(false)]
            int IN)
        {
            return (short) IN;
        }

        public static bool __Process_ENO(out short OUT,
            [VAR_INPUT("DINT")] [NameVisible(false)] int IN)
        {
            OUT = (short) IN;
            // ENO is true only for -32768 to 32767. For example, 40000 gives OUT -25536 and ENO
            // false.
            return IN <= 0x7fff && !(IN < -0x8000);
        }
    }
}
