/*
 * Narrows an LWORD to a SINT by keeping its low 8 bits, so 0x80 becomes -128. The ENO variant
 * passes only when IN is at most 127.
 */
using System;
using Pilot.Iec61131;

namespace PILOT_61131
{
    [FUNCTION("SINT", IsInline = true)]
    public static class LWORD_TO_SINT
    {
        public static sbyte __Process([VAR_INPUT("LWORD"), NameVisible(false)] ulong IN)
        {
            return (sbyte)IN;
        }
        public static bool __Process_ENO(out sbyte OUT, [VAR_INPUT("LWORD"), NameVisible(false)] ulong IN)
        {
            OUT = (sbyte)IN;

            return IN <= (ulong)SByte.MaxValue;
        }
    }
}
