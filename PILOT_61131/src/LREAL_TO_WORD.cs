/*
 * Rounds an LREAL half away from zero into a WORD, so 1.5 becomes 2. The ENO variant passes only
 * when IN is in 0..65535, judged on the value before rounding.
 */
using System;
using Pilot.Iec61131;


namespace PILOT_61131
{
    [FUNCTION("WORD", IsInline = true)]
    public static class LREAL_TO_WORD
    {
        public static ushort __Process([VAR_INPUT("LREAL"), NameVisible(false)] double IN)
        {
            return (ushort)((IN > 0) ? IN + 0.5d : IN - 0.5d);
        }

        public static bool __Process_ENO(out ushort OUT, [VAR_INPUT("LREAL"), NameVisible(false)] double IN)
        {
            OUT = (IN > 0) ? (ushort)(IN + 0.5) : (ushort)(IN - 0.5);

            return IN >= 0 && IN <= UInt16.MaxValue;
        }
    }
}
