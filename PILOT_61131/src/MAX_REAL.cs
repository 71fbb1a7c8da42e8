/*
 * Returns the larger of two REAL values. __Process_ENO stores the __Process result in OUT, then
 * returns true only when neither input's four raw bytes match a rejected pattern. A NaN in IN1
 * survives the comparison, while a NaN in IN2 does not.
 */
namespace PILOT_61131
{
    using Pilot.Iec61131;	

    [FUNCTION("REAL")]
    public class MAX_REAL
    {
        public static float __Process(
            [VAR_INPUT("REAL")] 
            [NameVisible(false)]
            float IN1, 
            [VAR_INPUT("REAL")]
            [NameVisible(false)]
            float IN2
        )
        {
            float ret = IN1;

            if (IN2>IN1)
            {
                ret = IN2;
            }

            return ret;
        }
        public static bool __Process_ENO(
            out float OUT,
            [VAR_INPUT("REAL")] 
            [NameVisible(false)]
            float IN1, 
            [VAR_INPUT("REAL")]
            [NameVisible(false)]
            float IN2
        )
		{
            OUT = __Process(IN1, IN2);

            unsafe
            {
                uint movar1;
                uint movar2;

                movar1 = *((uint*)((void*)(&IN1)));
                movar2 = *((uint*)((void*)(&IN2)));

                // The mask 0x7FFFFFFF clears the top bit, so each first test covers two patterns,
                // and the exact 0xFFC00000 test adds a third per input.
                return
                (((((movar1) & 0x7FFFFFFF) != 0x7F800000) && ((movar1) != 0xFFC00000)) &&
                    ((((movar2) & 0x7FFFFFFF) != 0x7F800000) && ((movar2) != 0xFFC00000)));
            }
		}
    }
}
