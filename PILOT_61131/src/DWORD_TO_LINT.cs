/*
 * Zero-extends a DWORD into a 64-bit LINT through an implicit conversion, so the result is never
 * negative.
 */
using System.Runtime.CompilerServices;
using Pilot.Iec61131;
using static System.Math;

namespace PILOT_61131
{
    [FUNCTION("LINT", IsInline = true)]
    public static class DWORD_TO_LINT
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static long __Process([VAR_INPUT("DWORD")][NameVisible(false)]
            uint IN)
        {
            return IN;
        }

        public static bool __Process_ENO(out long OUT,
            [VAR_INPUT("DWORD")][NameVisible(false)] uint IN)
        {
            OUT = IN;
            // Every DWORD fits, so ENO is always true.
            return true;
        }
    }
}
