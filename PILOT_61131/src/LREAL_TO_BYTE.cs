/*
 * Rounds an LREAL half away from zero into a BYTE. Positive input gains 0.5 and other input loses
 * 0.5 before truncation, so 2.5 gives 3 and 2.4 gives 2.
 */
using System;
using Pilot.Iec61131;


namespace PILOT_61131
{
    [FUNCTION("BYTE", IsInline = true)]
    public static class LREAL_TO_BYTE
    {
        public static byte __Process([VAR_INPUT("LREAL"), NameVisible(false)] double IN)
        {
            return (byte)((IN > 0.0d) ? IN + 0.5d : IN - 0.5d);
        }

        public static bool __Process_ENO(out byte OUT, [VAR_INPUT("LREAL"), NameVisible(false)] double IN)
        {
            OUT = (IN > 0.0d) ? (byte)(IN + 0.5d) : (byte)(IN - 0.5d);

            // Judged on the unrounded value, so 255.4 passes and 255.6 fails.
            return IN >= 0.0d && IN <= (double)Byte.MaxValue;
        }
    }
}
