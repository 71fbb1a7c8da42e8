/*
 * Keeps the low eight bits of an INT as a signed SINT. __Process_ENO also reports whether the
 * input fit.
 */
using System.Runtime.CompilerServices;
using Pilot.Iec61131;
using static System.Math;

namespace PILOT_61131
{
    [FUNCTION("SINT", IsInline = true)]
    public static class INT_TO_SINT
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static sbyte __Process([VAR_INPUT("INT")][NameVisible(false)]
            short IN)
        {
            return (sbyte) IN;
        }

        public static bool __Process_ENO(out sbyte OUT,
            [VAR_INPUT("INT")][NameVisible(false)] short IN)
        {
            OUT = (sbyte) IN;
            // ENO is true only for -128 to 127. For example, 200 gives OUT -56 and ENO false.
            return IN <= 127 && !(IN < -0x80);
        }
    }
}
