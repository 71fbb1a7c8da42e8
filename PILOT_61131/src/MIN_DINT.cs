/*
 * Returns the smaller of two DINT (32-bit signed) values; when they are equal, or IN2 is not
 * strictly smaller, IN1 is returned.
 */
using Pilot.Iec61131;
using System.Collections.Immutable;
using System.Runtime.CompilerServices;
namespace PILOT_61131
{
    [FUNCTION(hasEn: false, Pin: "DINT")]
		public class MIN_DINT
		{
            public static int __Process([VAR_INPUT("DINT")] [NameVisible(false)] int IN1, [VAR_INPUT("DINT")] [NameVisible(false)] int IN2)
			{
                int result = IN1;
                if (IN2 < IN1)
				{
                    result = IN2;
				}
                return result;
            }
		}
}
