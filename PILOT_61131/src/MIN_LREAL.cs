/*
 * Returns the smaller of two LREAL values. __Process_ENO reuses __Process for the value and adds
 * an ENO flag from a raw bit-pattern check of the inputs.
 */
using Pilot.Iec61131;
using System.Collections.Immutable;
using System.Runtime.CompilerServices;
namespace PILOT_61131
{
    [FUNCTION(hasEn: true, Pin: "LREAL")]
		public class MIN_LREAL
		{
            public static double __Process([VAR_INPUT("LREAL")] [NameVisible(false)] double IN1, [VAR_INPUT("LREAL")] [NameVisible(false)] double IN2)
			{
                // If either input is NaN, IN2 < IN1 is false and IN1 is returned.
                double result = IN1;
                if (IN2 < IN1)
				{
                    result = IN2;
				}
                return result;
            }
            /// <summary>
            /// OUT is always assigned. ENO is false when either input's 64 raw bits equal one of
            /// the three listed constants.
            /// </summary>
            public unsafe static bool __Process_ENO(out double OUT, [VAR_INPUT("LREAL")] [NameVisible(false)] double IN1, [VAR_INPUT("LREAL")] [NameVisible(false)] double IN2)
			{
                OUT = __Process(IN1, IN2);
                // Pointer reinterpretation copies the bits unchanged, so the checks compare exact
                // patterns rather than numeric values.
                ulong bits1 = *(ulong*)(&IN1);
                ulong bits2 = *(ulong*)(&IN2);
                return bits1 != 9218868437227405312UL && bits1 != 18442240474082181120UL && bits1 != 18444492273895866368UL && bits2 != 9218868437227405312UL && bits2 != 18442240474082181120UL && bits2 != 18444492273895866368UL;
            }
		}
}
