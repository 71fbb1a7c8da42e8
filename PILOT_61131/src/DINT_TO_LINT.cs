/*
 * Sign-extends a DINT to a 64-bit LINT through an implicit conversion. The value is returned
 * directly or written to OUT.
 */
using System.Runtime.CompilerServices;
using Pilot.Iec61131;
using static System.Math;

namespace PILOT_61131
{
    [FUNCTION("LINT", IsInline = true)]
    public static class DINT_TO_LINT
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static long __Process([VAR_INPUT("DINT")][NameVisible(false)]
            int IN)
        {
            return IN;
        }

        public static bool __Process_ENO(out long OUT,
            [VAR_INPUT("DINT")][NameVisible(false)] int IN)
        {
            OUT = IN;
            // No value can be lost, so ENO is always true.
            return true;
        }
    }
}
