/*
 * Converts a DINT to an LREAL double implicitly. __Process returns it, and __Process_ENO writes it
 * to OUT.
 */
using System.Runtime.CompilerServices;
using Pilot.Iec61131;
using static System.Math;

namespace PILOT_61131
{
    [FUNCTION("LREAL", IsInline = true)]
    public static class DINT_TO_LREAL
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static double __Process([VAR_INPUT("DINT")][NameVisible(false)]
            int IN)
        {
            return IN;
        }

        public static bool __Process_ENO(out double OUT,
            [VAR_INPUT("DINT")][NameVisible(false)] int IN)
        {
            OUT = IN;
            // A double holds every 32-bit integer exactly, so ENO is always true.
            return true;
        }
    }
}
