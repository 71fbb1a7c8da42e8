/*
 * Reinterprets a DINT's 32 bits as an unsigned DWORD. __Process returns the result, and
 * __Process_ENO writes it to OUT.
 */
using System.Runtime.CompilerServices;
using Pilot.Iec61131;
using static System.Math;

namespace PILOT_61131
{
    [FUNCTION("DWORD", IsInline = true)]
    public static class DINT_TO_DWORD
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static uint __Process([VAR_INPUT("DINT")][NameVisible(false)]
            int IN)
        {
            return (uint) IN;
        }

        public static bool __Process_ENO(out uint OUT,
            [VAR_INPUT("DINT")][NameVisible(false)] int IN)
        {
            OUT = (uint) IN;
            // Negative inputs keep their bits, so -1 gives 4294967295, and ENO stays true.
            return true;
        }
    }
}
