/*
 * Narrows an LWORD to a UINT by keeping its low 16 bits, so 0x10000 becomes 0. The ENO variant
 * passes only when IN is at most 65535.
 */
using System;
using Pilot.Iec61131;


namespace PILOT_61131
{
    [FUNCTION("UINT", IsInline = true)]
    public static class LWORD_TO_UINT
    {
        public static ushort __Process([VAR_INPUT("LWORD"), NameVisible(false)] ulong IN)
        {
            return (ushort)IN;
        }

        public static bool __Process_ENO(out ushort OUT, [VAR_INPUT("LWORD"), NameVisible(false)] ulong IN)
        {
            OUT = (ushort)IN;

            return IN <= UInt16.MaxValue;
        }
    }
}
