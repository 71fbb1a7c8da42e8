/*
 * Keeps the low eight bits of a DWORD as a signed SINT. __Process_ENO checks only an upper bound.
 */
using System.Runtime.CompilerServices;
using Pilot.Iec61131;
using static System.Math;

namespace PILOT_61131
{
    [FUNCTION("SINT", IsInline = true)]
    public static class DWORD_TO_SINT
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static sbyte __Process([VAR_INPUT("DWORD")][NameVisible(false)]
            uint IN)
        {
            return (sbyte) IN;
        }

        public static bool __Process_ENO(out sbyte OUT,
            [VAR_INPUT("DWORD")][NameVisible(false)] uint IN)
        {
            OUT = (sbyte) IN;
            // ENO is true up to 255, so 200 gives ENO true with OUT -56. By contrast, 256 gives
            // OUT 0 and ENO false.
            return IN <= 255;
        }
    }
}
