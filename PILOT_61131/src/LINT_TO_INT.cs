/*
 * Converts a LINT to an INT by keeping its low 16 bits. The ENO variant also reports whether IN
 * fit, so 70000 gives 4464 and false.
 */
using System;
using Pilot.Iec61131;

namespace PILOT_61131
{
	[FUNCTION("INT", IsInline = true)]
	public static class LINT_TO_INT
	{
        public static short __Process([VAR_INPUT("LINT"), NameVisible(false)] long IN)
        {
            return (short)IN;
        }

        public static bool __Process_ENO(out short OUT, [VAR_INPUT("LINT"), NameVisible(false)] long IN)
        {
            OUT = (short)IN;

            return IN >= Int16.MinValue && IN <= Int16.MaxValue;
        }
    }
}
