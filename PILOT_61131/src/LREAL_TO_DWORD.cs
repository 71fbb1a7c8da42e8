/*
 * Rounds an LREAL half away from zero into a DWORD, adding 0.5 above zero and subtracting it
 * otherwise before the cast. The ENO variant passes only when IN is in 0..4294967295.
 */
using System;
using Pilot.Iec61131;


namespace PILOT_61131
{
    [FUNCTION("DWORD", IsInline = true)]
    public static class LREAL_TO_DWORD
    {
        public static uint __Process([VAR_INPUT("LREAL"), NameVisible(false)] double IN)
        {
            return (uint)((IN > 0) ? IN + 0.5d : IN - 0.5d);
        }

        public static bool __Process_ENO(out uint OUT, [VAR_INPUT("LREAL"), NameVisible(false)] double IN)
        {
            OUT = (IN > 0) ? (uint)(IN + 0.5) : (uint)(IN - 0.5);

            return IN >= UInt32.MinValue && IN <= UInt32.MaxValue;
        }
    }
}
