/*
 * Maps a DWORD to BOOL, giving true when any bit is set. __Process returns it, and __Process_ENO
 * writes it to OUT.
 */
using System.Runtime.CompilerServices;
using Pilot.Iec61131;
using static System.Math;

namespace PILOT_61131
{
    [FUNCTION("BOOL", IsInline = true)]
    public static class DWORD_TO_BOOL
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool __Process([VAR_INPUT("DWORD")][NameVisible(false)]
            uint IN)
        {
            return IN != 0;
        }

        public static bool __Process_ENO(out bool OUT,
            [VAR_INPUT("DWORD")][NameVisible(false)] uint IN)
        {
            OUT = IN != 0;
            // Every input maps to a defined result, so ENO is always true.
            return true;
        }
    }
}
