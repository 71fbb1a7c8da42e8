/*
 * Narrows a LINT to a UINT by keeping its low 16 bits, so -1 becomes 65535. The ENO variant
 * returns whether IN lies in 0..65535.
 */
using System;
using Pilot.Iec61131;

namespace PILOT_61131
{
    [FUNCTION("UINT", IsInline = true)]
    public static class LINT_TO_UINT
    {
        public static ushort __Process([VAR_INPUT("LINT"), NameVisible(false)] long IN)
        {
            return (ushort)IN;
        }
        public static bool __Process_ENO(out ushort OUT, [VAR_INPUT("LINT"), NameVisible(false)] long IN)
        {
            OUT = (ushort)IN;

            return IN >= UInt16.MinValue && IN <= UInt16.MaxValue;
        }
    }
}
