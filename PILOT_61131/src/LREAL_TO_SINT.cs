/*
 * Rounds an LREAL half away from zero into a SINT, so 126.5 becomes 127. The ENO variant passes
 * only when the unrounded IN is in -128..127, so 127.4 still passes.
 */
using System;
using Pilot.Iec61131;

namespace PILOT_61131
{
    [FUNCTION("SINT", IsInline = true)]
    public static class LREAL_TO_SINT
    {
        public static sbyte __Process([VAR_INPUT("LREAL"), NameVisible(false)] double IN)
        {
            return (sbyte)((IN > 0) ? IN + 0.5d : IN - 0.5d);
        }

        public static bool __Process_ENO(out sbyte OUT, [VAR_INPUT("LREAL"), NameVisible(false)] double IN)
        {
            OUT = (IN > 0) ? (sbyte)(IN + 0.5) : (sbyte)(IN - 0.5);

            return IN >= SByte.MinValue && IN <= SByte.MaxValue;
        }
    }
}
