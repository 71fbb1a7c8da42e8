/*
 * Rounds an LREAL half away from zero into a ULINT. The ENO variant passes when IN runs from 0 up
 * to UInt64.MaxValue, which becomes 2^64 once compared as a double.
 */
using System;
using Pilot.Iec61131;


namespace PILOT_61131
{
    [FUNCTION("ULINT", IsInline = true)]
    public static class LREAL_TO_ULINT
    {
        public static ulong __Process([VAR_INPUT("LREAL"), NameVisible(false)] double IN)
        {
            return (ulong)((IN > 0) ? IN + 0.5d : IN - 0.5d);
        }

        public static bool __Process_ENO(out ulong OUT, [VAR_INPUT("LREAL"), NameVisible(false)] double IN)
        {
            OUT = (IN > 0) ? (ulong)(IN + 0.5) : (ulong)(IN - 0.5);

            return IN >= 0 && IN <= UInt64.MaxValue;
        }
    }
}
