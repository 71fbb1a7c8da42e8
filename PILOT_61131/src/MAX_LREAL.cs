/*
 * Returns the larger of two LREAL values. __Process_ENO computes OUT through __Process, then
 * returns false when either input's raw bits match one of three listed constants. Because IN2 must
 * be strictly greater, a NaN in IN1 is kept while a NaN in IN2 is dropped.
 */
namespace PILOT_61131
{
    using Pilot.Iec61131;	

    [FUNCTION("LREAL")]
    public class MAX_LREAL
    {
        public static double __Process(
            [VAR_INPUT("LREAL")] 
            [NameVisible(false)]
            double IN1, 
            [VAR_INPUT("LREAL")]
            [NameVisible(false)]
            double IN2
        )
        {
            double ret = IN1;

            if (IN2>IN1)
            {
                ret = IN2;
            }

            return ret;
        }
        public static bool __Process_ENO(
            out double OUT,
            [VAR_INPUT("LREAL")] 
            [NameVisible(false)]
            double IN1, 
            [VAR_INPUT("LREAL")]
            [NameVisible(false)]
            double IN2
        )
		{
			bool ENO;

            OUT = __Process(IN1, IN2);

			unsafe
			{
				ulong movar1;
				ulong movar2;

				movar1 = *((ulong*)((void*)(&IN1)));
				movar2 = *((ulong*)((void*)(&IN2)));
				
				// Compares the raw ulong bits for exact equality, so only these three patterns per
				// argument clear the flag. Unlike LIMIT, there is no test on the order of the
				// inputs.
				if ((movar1 == 0x7FF0000000000000) ||
					(movar1 == 0xFFF0000000000000) ||
					(movar1 == 0xFFF8000000000000) ||
					(movar2 == 0x7FF0000000000000) ||
					(movar2 == 0xFFF0000000000000) ||
					(movar2 == 0xFFF8000000000000))
				{
					ENO = false;
				}
				else
				{
					ENO = true;
				}
				
				return ENO;
			}
		}
    }
}
