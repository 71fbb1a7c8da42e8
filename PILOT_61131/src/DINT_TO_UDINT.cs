/*
 * Reinterprets a DINT as an unsigned UDINT. __Process_ENO clears ENO for negative inputs.
 */
using System.Runtime.CompilerServices;
using Pilot.Iec61131;
using static System.Math;

namespace PILOT_61131
{
    [FUNCTION("UDINT", IsInline = true)]
    public static class DINT_TO_UDINT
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
            // The int is promoted to long for the comparison. For example, -1 gives OUT 4294967295
            // and ENO false.
            return IN >= 0L;
        }
    }
}
