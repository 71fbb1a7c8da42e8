/*
 * Keeps the low 32 bits of a LINT as a signed DINT. __Process_ENO reports whether the input was in
 * the 32-bit signed range.
 */
using System.Runtime.CompilerServices;
using Pilot.Iec61131;
using static System.Math;

namespace PILOT_61131
{
    [FUNCTION("DINT", IsInline = true)]
    public static class LINT_TO_DINT
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static int __Process([VAR_INPUT("LINT")] [NameVisible(false)]
            long IN)
        {
            return (int) IN;
        }

        public static bool __Process_ENO(out int OUT,
            [VAR_INPUT("LINT")] [NameVisible(false)] long IN)
        {
            OUT = (int) IN;
            // ENO is true only for -2147483648 to 2147483647. For example, 2147483648 gives OUT
            // -2147483648 and ENO false.
            return IN >= -0x80000000L && !(IN > 0x7fffffffL);
        }
    }
}
