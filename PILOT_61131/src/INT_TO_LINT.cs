/*
 * Sign-extends an INT to a 64-bit LINT through an implicit conversion. The value is returned
 * directly or written to OUT.
 */
using System.Runtime.CompilerServices;
using Pilot.Iec61131;
using static System.Math;

namespace PILOT_61131
{
    [FUNCTION("LINT", IsInline = true)]
    public static class INT_TO_LINT
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static long __Process([VAR_INPUT("INT")] [NameVisible(false)]
            short IN)
        {
            return IN;
        }

        public static bool __Process_ENO(out long OUT,
            [VAR_INPUT("INT")] [NameVisible(false)] short IN)
        {
            OUT = IN;
            // No value can be lost, so ENO is always true.
            return true;
        }
    }
}
