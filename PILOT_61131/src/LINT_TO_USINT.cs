/*
 * Narrows a LINT to a USINT by keeping its low 8 bits, so 300 becomes 44. The ENO variant returns
 * whether IN lies in 0..255.
 */
using System;
using Pilot.Iec61131;

namespace PILOT_61131
{
    [FUNCTION("USINT", IsInline = true)]
    public static class LINT_TO_USINT
    {
        public static byte __Process([VAR_INPUT("LINT"), NameVisible(false)] long IN)
        {
            return (byte)IN;
        }

        public static bool __Process_ENO(out byte OUT, [VAR_INPUT("LINT"), NameVisible(false)] long IN)
        {
            OUT = (byte)IN;

            return IN >= Byte.MinValue && IN <= Byte.MaxValue;
        }
    }
}
