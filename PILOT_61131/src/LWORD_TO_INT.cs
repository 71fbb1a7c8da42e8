/*
 * Narrows an LWORD to an INT by keeping its low 16 bits, so 0xFFFF becomes -1. The ENO variant
 * passes only when IN is at most 32767.
 */
using System;
using Pilot.Iec61131;


namespace PILOT_61131
{
    [FUNCTION("INT", IsInline = true)]
    public static class LWORD_TO_INT
    {
        public static short __Process([VAR_INPUT("LWORD"), NameVisible(false)] ulong IN)
        {
            return (short)IN;
        }

        public static bool __Process_ENO(out short OUT, [VAR_INPUT("LWORD"), NameVisible(false)] ulong IN)
        {
            OUT = (short)IN;

            return IN <= (ulong)Int16.MaxValue;
        }
    }
}
