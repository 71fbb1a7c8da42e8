/*
 * Returns the larger of two DINT values. IN1 stays unless IN2 is strictly greater, so MAX(3, 7)
 * gives 7 and MAX(7, 7) keeps IN1.
 */
namespace PILOT_61131
{
    using Pilot.Iec61131;	

    [FUNCTION("DINT")]
    public class MAX_DINT
    {
        public static int __Process(
            [VAR_INPUT("DINT")]
            [NameVisible(false)]
            int IN1, 
            [VAR_INPUT("DINT")]
            [NameVisible(false)]  
            int IN2
        )
        {
            int ret = IN1;

            if (IN2>IN1)
            {
                ret = IN2;
            }

            return ret;
        }
    }
}
