/*
 * Narrows a LINT to a SINT by keeping its low 8 bits, so 200 becomes -56. The ENO variant returns
 * whether IN lies in -128..127.
 */
using System;
using Pilot.Iec61131;

namespace PILOT_61131
{
    [FUNCTION("SINT", IsInline = true)]
    public static class LINT_TO_SINT
    {
        public static sbyte __Process([VAR_INPUT("LINT"), NameVisible(false)] long IN)
        {
            return (sbyte)IN;
        }
        public static bool __Process_ENO(out sbyte OUT, [VAR_INPUT("LINT"), NameVisible(false)] long IN)
        {
            OUT = (sbyte)IN;

            return IN >= SByte.MinValue && IN <= SByte.MaxValue;
        }
    }
}
