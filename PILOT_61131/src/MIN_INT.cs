/*
 * Returns the smaller of two INT (16-bit signed) values; IN1 is returned when the two are equal,
 * because only a strictly smaller IN2 replaces it.
 */
using Pilot.Iec61131;
using System.Collections.Immutable;
using System.Runtime.CompilerServices;
namespace PILOT_61131
{
    [FUNCTION(hasEn: false, Pin: "INT")]
		public class MIN_INT
		{
            public static short __Process([VAR_INPUT("INT")] [NameVisible(false)] short IN1, [VAR_INPUT("INT")] [NameVisible(false)] short IN2)
			{
                short result = IN1;
                if (IN2 < IN1)
				{
                    result = IN2;
				}
                return result;
            }
		}
}
