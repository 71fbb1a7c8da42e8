/*
 * Returns the smaller of two LINT (64-bit signed) values; IN1 is returned when the two are equal,
 * because only a strictly smaller IN2 replaces it.
 */
using Pilot.Iec61131;
using System.Collections.Immutable;
using System.Runtime.CompilerServices;
namespace PILOT_61131
{
    [FUNCTION(hasEn: false, Pin: "LINT")]
		public class MIN_LINT
		{
            public static long __Process([VAR_INPUT("LINT")] [NameVisible(false)] long IN1, [VAR_INPUT("LINT")] [NameVisible(false)] long IN2)
			{
                long result = IN1;
                if (IN2 < IN1)
				{
                    result = IN2;
				}
                return result;
            }
		}
}
