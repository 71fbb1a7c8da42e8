/*
 * Rounds an LREAL half away from zero into a USINT, so 254.5 becomes 255. The ENO variant passes
 * only when IN is in 0..255 before rounding, so 255.4 passes.
 */
using System;
using Pilot.Iec61131;


namespace PILOT_61131
{
    [FUNCTION("USINT", IsInline = true)]
    public static class LREAL_TO_USINT
    {
        public static byte __Process([VAR_INPUT("LREAL"), NameVisible(false)] double IN)
        {
            return (byte)((IN > 0) ? IN + 0.5d : IN - 0.5d);
        }

        public static bool __Process_ENO(out byte OUT, [VAR_INPUT("LREAL"), NameVisible(false)] double IN)
        {
            OUT = (IN > 0) ? (byte)(IN + 0.5) : (byte)(IN - 0.5);

            return IN >= 0 && IN <= Byte.MaxValue;
        }
    }
}
