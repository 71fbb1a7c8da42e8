/*
 * Returns the larger of two INT (short) values, keeping IN1 unless IN2 is strictly greater; for
 * example, -2 and 5 give 5.
 */
namespace PILOT_61131
{
    using Pilot.Iec61131;	

    [FUNCTION("INT")]
    public class MAX_INT
    {
        public static short __Process(
            [VAR_INPUT("INT")]
            [NameVisible(false)]
            short IN1, 
            [VAR_INPUT("INT")]
            [NameVisible(false)]  
            short IN2
        )
        {
            short ret = IN1;

            if (IN2>IN1)
            {
                ret = IN2;
            }

            return ret;
        }
    }
}
