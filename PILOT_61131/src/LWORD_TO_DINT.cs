/*
 * Narrows an LWORD to a DINT by keeping its low 32 bits, so 0xFFFFFFFF becomes -1. The ENO variant
 * passes only when IN is at most 2147483647.
 */
using System;
using Pilot.Iec61131;


namespace PILOT_61131
{
    [FUNCTION("DINT", IsInline = true)]
    public static class LWORD_TO_DINT
    {
        public static int __Process([VAR_INPUT("LWORD"), NameVisible(false)] ulong IN)
        {
            return (int)IN;
        }

        public static bool __Process_ENO(out int OUT, [VAR_INPUT("LWORD"), NameVisible(false)] ulong IN)
        {
            OUT = (int)IN;

            return IN <= Int32.MaxValue;
        }
    }
}
