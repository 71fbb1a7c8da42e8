/*
 * Keeps the low 16 bits of a DINT as a UINT. __Process_ENO reports whether the input was within 0
 * to 65535.
 */
using System.Runtime.CompilerServices;
using Pilot.Iec61131;
using static System.Math;

namespace PILOT_61131
{
    [FUNCTION("UINT", IsInline = true)]
    public static class DINT_TO_UINT
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static ushort __Process([VAR_INPUT("DINT")] [NameVisible(false)]
            int IN)
        {
            return (ushort) IN;
        }

        public static bool __Process_ENO(out ushort OUT,
            [VAR_INPUT("DINT")] [NameVisible(false)] int IN)
        {
            OUT = (ushort) IN;
            // For example, 70000 gives OUT 4464 and ENO false, and -1 gives OUT 65535 and ENO
            // false.
            return IN >= 0 && !(IN > 0xffff);
        }
    }
}
