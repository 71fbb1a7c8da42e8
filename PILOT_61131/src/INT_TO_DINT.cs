/*
 * Sign-extends an INT to a 32-bit DINT through an implicit conversion. The value is returned
 * directly or written to OUT.
 */
using System.Runtime.CompilerServices;
using Pilot.Iec61131;
using static System.Math;

namespace PILOT_61131
{
    [FUNCTION("DINT", IsInline = true)]
    public static class INT_TO_DINT
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static int __Process([VAR_INPUT("INT")] [NameVisible(false)]
            short IN)
        {
            return IN;
        }

        public static bool __Process_ENO(out int OUT,
            [VAR_INPUT("INT")] [NameVisible(false)] short IN)
        {
            OUT = IN;
            // Every INT fits in a DINT, so ENO is always true.
            return true;
        }
    }
}
