/*
 * Keeps the low eight bits of a LINT as a BYTE. __Process_ENO reports whether the input was within
 * 0 to 255.
 */
using System.Runtime.CompilerServices;
using Pilot.Iec61131;
using static System.Math;

namespace PILOT_61131
{
    [FUNCTION("BYTE", IsInline = true)]
    public static class LINT_TO_BYTE
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static byte __Process([VAR_INPUT("LINT")] [NameVisible(false)]
            long IN)
        {
            return (byte) IN;
        }

        public static bool __Process_ENO(out byte OUT,
            [VAR_INPUT("LINT")] [NameVisible(false)] long IN)
        {
            OUT = (byte) IN;
            // For example, 256 gives OUT 0 and ENO false, and -1 gives OUT 255 and ENO false.
            return IN >= 0L && !(IN > 0xffL);
        }
    }
}
