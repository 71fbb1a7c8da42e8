/*
 * Converts a DWORD to a REAL float. __Process_ENO reports whether the value is small enough to be
 * stored exactly.
 */
using System.Runtime.CompilerServices;
using Pilot.Iec61131;
using static System.Math;

namespace PILOT_61131
{
    [FUNCTION("REAL", IsInline = true)]
    public static class DWORD_TO_REAL
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static float __Process([VAR_INPUT("DWORD")] [NameVisible(false)]
            uint IN)
        {
            return IN;
        }

        public static bool __Process_ENO(out float OUT,
            [VAR_INPUT("DWORD")] [NameVisible(false)] uint IN)
        {
            OUT = IN;
            // The limit 16777216 is 2 to the 24th. Above it, odd values such as 16777217 round,
            // and ENO is false.
            return IN <= 0x1000000;
        }
    }
}
