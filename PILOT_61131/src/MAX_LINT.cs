/*
 * Returns the larger of two LINT (long) values. IN2 replaces IN1 only when strictly greater, so
 * equal inputs return IN1.
 */
namespace PILOT_61131
{
    using Pilot.Iec61131;	

    [FUNCTION("LINT")]
    public class MAX_LINT
	{
        public static long __Process(
            [VAR_INPUT("LINT")] 
            [NameVisible(false)]
            long IN1, 
            [VAR_INPUT("LINT")]
            [NameVisible(false)]
            long IN2
        )
        {
            long ret = IN1;

            if (IN2>IN1)
            {
                ret = IN2;
            }

            return ret;
        }

	}
}
