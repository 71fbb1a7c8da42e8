using Pilot.Iec61131;
using System.Collections.Immutable;
using System.Runtime.CompilerServices;
namespace PILOT_61131
{
    /// <summary>
    /// Has an ENO overload that flags certain input bit patterns.
    /// </summary>
    [FUNCTION(hasEn: true, Pin: "LREAL")]
		public class MIN_LREAL
		{
            public static double __Process([VAR_INPUT("LREAL")] [NameVisible(false)] double IN1, [VAR_INPUT("LREAL")] [NameVisible(false)] double IN2)
			{
                double num = IN1;
                if (IN2 < IN1)
				{
                    num = IN2;
				}
                return num;
            }
            public unsafe static bool __Process_ENO(out double OUT, [VAR_INPUT("LREAL")] [NameVisible(false)] double IN1, [VAR_INPUT("LREAL")] [NameVisible(false)] double IN2)
			{
                // This reuses __Process, so tie and NaN handling match the plain call.
                double num = __Process(IN1, IN2);
                OUT = num;
                // The ENO result depends only on the raw bits of the inputs, not on the result.
                ulong num2 = *(ulong*)(&IN1);
                ulong num3 = *(ulong*)(&IN2);
                return num2 != 9218868437227405312UL && num2 != 18442240474082181120UL && num2 != 18444492273895866368UL && num3 != 9218868437227405312UL && num3 != 18442240474082181120UL && num3 != 18444492273895866368UL;
            }
		}
}
