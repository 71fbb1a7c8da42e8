/*
 * Converts a DWORD to an LREAL double implicitly. __Process returns it, and __Process_ENO writes
 * it to OUT.
 */
using System.Runtime.CompilerServices;
using Pilot.Iec61131;
using static System.Math;

namespace PILOT_61131
{
    [FUNCTION("LREAL", IsInline = true)]
    public static class DWORD_TO_LREAL
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static double __Process([VAR_INPUT("DWORD")][NameVisible(false)]
            uint IN)
        {
            return IN;
        }

        public static bool __Process_ENO(out double OUT,
            [VAR_INPUT("DWORD")][NameVisible(false)] uint IN)
        {
            OUT = IN;
            // A double stores every 32-bit unsigned value exactly, so ENO is always true.
            return true;
        }
    }
}
