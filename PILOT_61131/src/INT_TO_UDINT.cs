/*
 * Sign-extends an INT and reinterprets it as an unsigned UDINT. __Process_ENO clears ENO for
 * negative inputs.
 */
using System.Runtime.CompilerServices;
using Pilot.Iec61131;
using static System.Math;

namespace PILOT_61131
{
    [FUNCTION("UDINT", IsInline = true)]
    public static class INT_TO_UDINT
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static uint __Process([VAR_INPUT("INT")] [NameVisible(false)]
            short IN)
        {
            return (uint) IN;
        }

        public static bool __Process_ENO(out uint OUT,
            [VAR_INPUT("INT")] [NameVisible(false)] short IN)
        {
            OUT = (uint) IN;
            // For example, -1 gives OUT 4294967295 and ENO false.
            return IN >= 0L;
        }
    }
}
