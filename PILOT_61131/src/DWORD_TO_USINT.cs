/*
 * Keeps the low eight bits of a DWORD as a USINT. __Process_ENO reports whether the input was at
 * most 255.
 */
using System.Runtime.CompilerServices;
using Pilot.Iec61131;
using static System.Math;

namespace PILOT_61131
{
    [FUNCTION("USINT", IsInline = true)]
    public static class DWORD_TO_USINT
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static byte __Process([VAR_INPUT("DWORD")][NameVisible(false)]
            uint IN)
        {
            return (byte) IN;
        }

        public static bool __Process_ENO(out byte OUT,
            [VAR_INPUT("DWORD")][NameVisible(false)] uint IN)
        {
            OUT = (byte) IN;
            // For example, 300 gives OUT 44 and ENO false, and 256 gives OUT 0 and ENO false.
            return IN <= 255;
        }
    }
}
