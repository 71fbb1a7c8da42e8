/*
 * Passes a DWORD through unchanged as a UDINT, because both are 32-bit unsigned values.
 * __Process_ENO copies it to OUT.
 */
using System.Runtime.CompilerServices;
using Pilot.Iec61131;
using static System.Math;

namespace PILOT_61131
{
    [FUNCTION("UDINT", IsInline = true)]
    public static class DWORD_TO_UDINT
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static uint __Process([VAR_INPUT("DWORD")]
            [NameVisible(false)]
            uint IN)
        {
            return IN;
        }

        public static bool __Process_ENO(out uint OUT,
            [VAR_INPUT("DWORD")] [NameVisible(false)]
            uint IN)
        {
            OUT = IN;
            // Nothing can be lost, so ENO is always true.
            return true;
        }
    }
}
