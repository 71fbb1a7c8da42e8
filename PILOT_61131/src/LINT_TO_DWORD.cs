/*
 * Keeps the low 32 bits of a LINT as a DWORD. __Process_ENO reports whether the input was within 0
 * to 4294967295.
 */
using System.Runtime.CompilerServices;
using Pilot.Iec61131;
using static System.Math;

namespace PILOT_61131
{
    [FUNCTION("DWORD", IsInline = true)]
    public static class LINT_TO_DWORD
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static uint __Process([VAR_INPUT("LINT")] [NameVisible(false)]
            long IN)
        {
            return (uint) IN;
        }

        public static bool __Process_ENO(out uint OUT,
            [VAR_INPUT("LINT")] [NameVisible(false)] long IN)
        {
            OUT = (uint) IN;
            // The uint bound is promoted to long for the comparison. For example, -1 gives OUT
            // 4294967295 and ENO false.
            return IN >= 0L && !(IN > 0xffffffffu);
        }
    }
}
