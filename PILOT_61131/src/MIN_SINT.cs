/*
 * Returns the smaller of two SINT (8-bit signed) values; IN1 is returned when the two are equal,
 * because only a strictly smaller IN2 replaces it.
 */
using Pilot.Iec61131;
using System.Collections.Immutable;
using System.Runtime.CompilerServices;
namespace PILOT_61131
{
    [FUNCTION(hasEn: false, Pin: "SINT")]
		public class MIN_SINT
		{
            public static sbyte __Process([VAR_INPUT("SINT")] [NameVisible(false)] sbyte IN1, [VAR_INPUT("SINT")] [NameVisible(false)] sbyte IN2)
			{
                sbyte result = IN1;
                if (IN2 < IN1)
				{
                    result = IN2;
				}
                return result;
            }
		}
}
