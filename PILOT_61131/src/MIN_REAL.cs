/*
 * Returns the smaller of two REAL values. __Process_ENO reuses __Process for OUT and sets ENO by
 * comparing each input's raw 32 bits against fixed patterns.
 */
using Pilot.Iec61131;
using System.Collections.Immutable;
using System.Runtime.CompilerServices;
namespace PILOT_61131
{
    [FUNCTION(hasEn: true, Pin: "REAL")]
		public class MIN_REAL
		{
            public static float __Process([VAR_INPUT("REAL")] [NameVisible(false)] float IN1, [VAR_INPUT("REAL")] [NameVisible(false)] float IN2)
			{
                // A NaN in either input makes IN2 < IN1 false, so IN1 is returned.
                float result = IN1;
                if (IN2 < IN1)
				{
                    result = IN2;
				}
                return result;
            }
            public unsafe static bool __Process_ENO(out float OUT, [NameVisible(false)] [VAR_INPUT("REAL")] float IN1, [VAR_INPUT("REAL")] [NameVisible(false)] float IN2)
			{
                OUT = __Process(IN1, IN2);
                uint bits1 = *(uint*)(&IN1);
                uint bits2 = *(uint*)(&IN2);
                // Each input is checked twice, once through the mask 2147483647U and once exactly;
                // one hit on either input makes ENO false.
                return (bits1 & 2147483647U) != 2139095040U && bits1 != 4290772992U && (bits2 & 2147483647U) != 2139095040U && bits2 != 4290772992U;
            }
		}
}
