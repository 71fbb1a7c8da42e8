/*
 * Keeps the low 16 bits of a DWORD as a signed INT. __Process_ENO checks the input against an
 * upper bound only.
 */
using System.Runtime.CompilerServices;
using Pilot.Iec61131;
using static System.Math;

namespace PILOT_61131
{
    [FUNCTION("INT", IsInline = true)]
    public static class DWORD_TO_INT
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static short __Process([VAR_INPUT("DWORD")] [NameVisible(false)]
            uint IN)
        {
            return (short) IN;
        }

        public static bool __Process_ENO(out short OUT,
            [VAR_INPUT("DWORD")] [NameVisible(false)] uint IN)
        {
            OUT = (short) IN;
            // ENO is true for inputs up to 65535, so 40000 gives ENO true with OUT -25536. By
            // contrast, 70000 gives OUT 4464 and ENO false.
            return IN <= 0xffff;
        }
    }
}
