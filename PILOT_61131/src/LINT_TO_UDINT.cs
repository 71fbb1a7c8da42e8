/*
 * Narrows a LINT to a UDINT by keeping its low 32 bits, so -1 becomes 4294967295. The ENO variant
 * returns whether IN lies in 0..4294967295.
 */
using System;
using Pilot.Iec61131;


namespace PILOT_61131
{
    [FUNCTION("UDINT", IsInline = true)]
    public static class LINT_TO_UDINT
    {
        public static uint __Process([VAR_INPUT("LINT"), NameVisible(false)] long IN)
        {
            return (uint)IN;
        }

        public static bool __Process_ENO(out uint OUT, [VAR_INPUT("LINT"), NameVisible(false)] long IN)
        {
            OUT = (uint)IN;

            return IN >= UInt32.MinValue && IN <= (long)UInt32.MaxValue;
        }
    }
}
