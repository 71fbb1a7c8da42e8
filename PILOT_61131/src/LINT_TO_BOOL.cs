/*
 * Maps a LINT to BOOL, giving true for any nonzero value. __Process returns it, and __Process_ENO
 * writes it to OUT.
 */
using System.Runtime.CompilerServices;
using Pilot.Iec61131;
using static System.Math;

namespace PILOT_61131
{
    [FUNCTION("BOOL", IsInline = true)]
    public static class LINT_TO_BOOL
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool __Process([VAR_INPUT("LINT")] [NameVisible(false)]
            long IN)
        {
            return IN != 0;
        }

        public static bool __Process_ENO(out bool OUT,
            [VAR_INPUT("LINT")] [NameVisible(false)] long IN)
        {
            OUT = IN != 0;
            // Every input has a defined result, so ENO is always true.
            return true;
        }
    }
}
