/*
 * Reinterprets a DWORD's 32 bits as a signed DINT. __Process returns the result, and __Process_ENO
 * writes it to OUT.
 */
using System.Runtime.CompilerServices;
using Pilot.Iec61131;
using static System.Math;

namespace PILOT_61131
{
    [FUNCTION("DINT", IsInline = true)]
    public static class DWORD_TO_DINT
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static int __Process([VAR_INPUT("DWORD")][NameVisible(false)]
            uint IN)
        {
            return (int) IN;
        }

        public static bool __Process_ENO(out int OUT,
            [VAR_INPUT("DWORD")][NameVisible(false)] uint IN)
        {
            OUT = (int) IN;
            // Inputs above 2147483647 come out negative, such as 4294967295 becoming -1, and ENO
            // is still true.
            return true;
        }
    }
}
