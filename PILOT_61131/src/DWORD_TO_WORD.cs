/*
 * Keeps the low 16 bits of a DWORD as a WORD. __Process_ENO reports whether the input was at most
 * 65535.
 */
using System.Runtime.CompilerServices;
using Pilot.Iec61131;
using static System.Math;

namespace PILOT_61131
{
    [FUNCTION("WORD", IsInline = true)]
    public static class DWORD_TO_WORD
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static ushort __Process([VAR_INPUT("DWORD")][NameVisible(false)]
            uint IN)
        {
            return (ushort) IN;
        }

        public static bool __Process_ENO(out ushort OUT,
            [VAR_INPUT("DWORD")][NameVisible(false)] uint IN)
        {
            OUT = (ushort) IN;
            // For example, 0x12345 gives OUT 0x2345 and ENO false, and 65535 passes with ENO true.
            return IN <= 0xffff;
        }
    }
}
