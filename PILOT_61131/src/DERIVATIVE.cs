/*
 * Estimates the rate of change of XIN per CYCLE from the current sample and the three before it,
 * held newest first in D_X1 to D_X3. While RUN is false, the output is 0 and the whole history is
 * filled with XIN.
 */
using Pilot.Iec61131;
namespace PILOT_61131
{
    [FUNCTION_BLOCK()]
    public class DERIVATIVE
    {
        [VAR_INPUT("BOOL")]
        public bool RUN = false;
        [VAR_INPUT("REAL")]
        public float XIN = 0.0f;
        [VAR_INPUT("TIME")]
        public int CYCLE = 0;
        [VAR_OUTPUT("REAL")]
        public float XOUT = 0.0f;
        float D_X1 = 0.0f;
        float D_X2 = 0.0f;
        float D_X3 = 0.0f;
        public void __Init()
        {
            return;
        }
        public void __Process()
        {
            if (RUN == true)
            {
                // When XIN rises by 1 per call (3, 2, 1, 0), the numerator is 3*3 + 2 - 1 = 10, so
                // XOUT is 1/CYCLE.
                XOUT = (3 * (XIN - D_X3) + D_X1 - D_X2) / (10.0f * CYCLE);
                D_X3 = D_X2;
                D_X2 = D_X1;
                D_X1 = XIN;
                return;
            }
            XOUT = 0.0f;
            D_X3 = XIN;
            D_X2 = XIN;
            D_X1 = XIN;
        }
    }
}
