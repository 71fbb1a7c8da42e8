/*
 * Reinterprets an INT's 16 bits as an unsigned UINT. __Process_ENO clears ENO for negative inputs.
 */
using System.Runtime.CompilerServices;
using Pilot.Iec61131;
using static System.Math;

namespace PILOT_61131
{
    [FUNCTION("UINT", IsInline = true)]
    public static class INT_TO_UINT
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static ushort __Process([VAR_INPUT("INT")] [NameVisible(false)]
            short IN)
        {
            return (ushort) IN;
        }

        public static bool __Process_ENO(out ushort OUT,
            [VAR_INPUT("INT")] [NameVisible(false)] short IN)
        {
            OUT = (ushort) IN;
            // For example, -1 gives OUT 65535 and ENO false, while positive values pass unchanged.
            return IN >= 0;
        }
    }
}
