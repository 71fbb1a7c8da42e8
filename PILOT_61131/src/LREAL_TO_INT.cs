/*
 * Rounds an LREAL half away from zero into an INT; for example, 7.5 becomes 8.0 and then 8. The
 * ENO variant passes only when IN, before rounding, is within -32768..32767.
 */
using System;
using Pilot.Iec61131;


namespace PILOT_61131
{
    [FUNCTION("INT", IsInline = true)]
    public static class LREAL_TO_INT
    {
        public static short __Process([VAR_INPUT("LREAL"), NameVisible(false)] double IN)
        {
            return (short)(((IN > 0) ? IN + 0.5d : IN - 0.5d));
        }

        public static bool __Process_ENO(out short OUT, [VAR_INPUT("LREAL"), NameVisible(false)] double IN)
        {
            OUT = (IN > 0) ? (short)(IN + 0.5) : (short)(IN - 0.5);

            return IN >= Int16.MinValue && IN <= Int16.MaxValue;
        }
    }
}
