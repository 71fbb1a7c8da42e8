/*
 * Returns the larger of two SINT (sbyte) values, keeping IN1 unless IN2 is strictly greater; for
 * example, -128 and -1 give -1.
 */
namespace PILOT_61131
{
    using Pilot.Iec61131;	

    [FUNCTION("SINT")]
    public class MAX_SINT
    {
        public static sbyte __Process(
            [VAR_INPUT("SINT")] 
            [NameVisible(false)]
            sbyte IN1, 
            [VAR_INPUT("SINT")]
            [NameVisible(false)]
            sbyte IN2
        )
        {
            sbyte ret = IN1;

            if (IN2>IN1)
            {
                ret = IN2;
            }

            return ret;
        }
    }
}
