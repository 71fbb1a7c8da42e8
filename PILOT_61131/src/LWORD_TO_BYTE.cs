/*
 * Narrows an LWORD to a BYTE by keeping its low 8 bits, so 0x1FF becomes 0xFF. The ENO variant
 * passes only when IN is at most 255.
 */
using System;
using Pilot.Iec61131;

namespace PILOT_61131
{
    [FUNCTION("BYTE", IsInline = true)]
    public static class LWORD_TO_BYTE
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
