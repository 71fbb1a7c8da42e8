/*
 * Reinterprets an INT's 16 bits as an unsigned WORD. __Process returns the result, and
 * __Process_ENO writes it to OUT.
 */
using System.Runtime.CompilerServices;
using Pilot.Iec61131;
using static System.Math;

namespace PILOT_61131
{
    [FUNCTION("WORD", IsInline = true)]
    public static class INT_TO_WORD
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
            // ENO stays true even for negative inputs. For example, -1 gives 65535.
            return true;
        }
    }
}
