/*
 * Sets Q when XIN1 rises above XIN2 + EPS and clears it only when XIN1 falls below XIN2 - EPS.
 * Inside that band, Q keeps its last value.
 */
using Pilot.Iec61131;
namespace PILOT_61131
{
    [FUNCTION_BLOCK()]
    public class HYSTERESIS
    {
        [VAR_INPUT("REAL")]
        public float XIN1 = 0.0f;
        [VAR_INPUT("REAL")]
        public float XIN2 = 0.0f;
        [VAR_INPUT("REAL")]
        public float EPS = 0.0f;
        [VAR_OUTPUT("BOOL")]
        public bool Q = false;
        public void __Init()
        {
            return;
        }
        public void __Process()
        {
            if (Q == true)
            {
                // With XIN2 = 10 and EPS = 1, Q turns on above 11 and off below 9. Any value from
                // 9 to 11 leaves Q unchanged.
                if (XIN1 < XIN2 - EPS)
                {
                    Q = false;
                }
            }
            else
            {
                if (XIN1 > XIN2 + EPS)
                {
                    Q = true;
                }
            }
        }
    }
}
