/*
 * Narrows a DINT to a BYTE by keeping its low eight bits. __Process_ENO also clears ENO when the
 * input lies outside 0 to 255.
 */
using System.Runtime.CompilerServices;
using Pilot.Iec61131;
using static System.Math;

namespace PILOT_61131
{
    [FUNCTION("BYTE", IsInline = true)]
    public static class DINT_TO_BYTE
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static byte __Process(
            [VAR_INPUT("DINT")] [NameVisible(false)]
            int IN)
        {
            return (byte) IN;
        }

        public static bool __Process_ENO(out byte OUT, [VAR_INPUT("DINT")] [NameVisible(false)]
            int IN)
        {
            var ENO = true;
            // Masking gives the same low byte as the plain cast: 300 becomes 44, and -1 becomes
            // 255.
            var _OUT = (byte) (IN & 0xff);

            var _IN = IN;
            // OUT is still written when ENO is false, so callers get the truncated value either
            // way.
            if (_IN > 0xff || _IN < 0) ENO = false;
            OUT = _OUT;
            return ENO;
        }
    }
}
