/*
 * Reinterprets a BYTE's bits as a signed SINT. __Process returns the result, and __Process_ENO
 * writes it to OUT.
 */
using System.Runtime.CompilerServices;
using Pilot.Iec61131;
using static System.Math;

namespace PILOT_61131
{
    [FUNCTION("SINT", IsInline = true)]
    public static class BYTE_TO_SINT
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static sbyte __Process([VAR_INPUT("BYTE")][NameVisible(false)]
            byte IN)
        {
            // Values above 127 wrap to negative: 200 becomes -56.
            return (sbyte) IN;
        }

        public static bool __Process_ENO(out sbyte OUT,
            [VAR_INPUT("BYTE")][NameVisible(false)] byte IN)
        {
            OUT = (sbyte) IN;
            // ENO stays true even when the value wraps.
            return true;
        }
    }
}
