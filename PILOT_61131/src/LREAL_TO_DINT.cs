/*
 * Rounds an LREAL half away from zero into a DINT; for example, -2.5 becomes -3.0 and truncates to
 * -3. The ENO variant compares the unrounded IN with the DINT limits.
 */
using System;
using Pilot.Iec61131;


namespace PILOT_61131
{
    [FUNCTION("DINT", IsInline = true)]
    public static class LREAL_TO_DINT
    {
        public static int __Process([VAR_INPUT("LREAL"), NameVisible(false)] double IN)
        {
            return (int)((IN > 0.0d) ? IN + 0.5d : IN - 0.5d);
        }

        public static bool __Process_ENO(out int OUT, [VAR_INPUT("LREAL"), NameVisible(false)] double IN)
        {
            OUT = (IN > 0) ? (int)(IN + 0.5) : (int)(IN - 0.5);

            return IN >= Int32.MinValue && IN <= Int32.MaxValue;
        }
    }
}
