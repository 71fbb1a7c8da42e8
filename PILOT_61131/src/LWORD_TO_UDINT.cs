/*
 * Narrows an LWORD to a UDINT by keeping its low 32 bits, so 0x100000000 becomes 0. The ENO
 * variant passes only when IN is at most 4294967295.
 */
using System;
using Pilot.Iec61131;


namespace PILOT_61131
{
    [FUNCTION("UDINT", IsInline = true)]
    public static class LWORD_TO_UDINT
    {
        public static uint __Process([VAR_INPUT("LWORD"), NameVisible(false)] ulong IN)
        {
            return (uint)IN;
        }
        public static bool __Process_ENO(out uint OUT, [VAR_INPUT("LWORD"), NameVisible(false)] ulong IN)
        {
            OUT = (uint)IN;

            return IN <= UInt32.MaxValue;
        }
    }
}
