/*
 * Narrows an LWORD to a USINT by keeping its low 8 bits, so 0x100 becomes 0. The ENO variant
 * passes only when IN is at most 255.
 */
using System;
using Pilot.Iec61131;


namespace PILOT_61131
{
    [FUNCTION("USINT", IsInline = true)]
    public static class LWORD_TO_USINT
    {
        public static byte __Process([VAR_INPUT("LWORD"), NameVisible(false)] ulong IN)
        {
            return (byte)IN;
        }
        public static bool __Process_ENO(out byte OUT, [VAR_INPUT("LWORD"), NameVisible(false)] ulong IN)
        {
            OUT = (byte)IN;

            return IN <= Byte.MaxValue;
        }
    }
}
