/*
 * Keeps the low 16 bits of a DWORD as a UINT. __Process_ENO reports whether the input was at most
 * 65535.
 */
using System.Runtime.CompilerServices;
using Pilot.Iec61131;
using static System.Math;

namespace PILOT_61131
{
    [FUNCTION("UINT", IsInline = true)]
    public static class DWORD_TO_UINT
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static ushort __Process([VAR_INPUT("DWORD")] [NameVisible(false)]
            uint IN)
        {
            return (ushort) IN;
        }

        public static bool __Process_ENO(out ushort OUT,
            [VAR_INPUT("DWORD")] [NameVisible(false)] uint IN)
        {
            OUT = (ushort) IN;
            // For example, 65536 gives OUT 0 and ENO false, and 70000 gives OUT 4464 and ENO
            // false.
            return IN <= 0xffff;
        }
    }
}
