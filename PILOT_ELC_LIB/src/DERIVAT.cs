/*
 * Estimates the time derivative of XIN on each call from the current sample and the three before
 * it, using CYCLE divided by 1000 as the step between calls. ENABLE false freezes both the output
 * and the history. RUN false outputs zero and fills the history with XIN, so the next running step
 * starts without a jump.
 */
using Pilot.Iec61131;

namespace PILOT_ELC_LIB
{
    #region DERIVAT
    [FUNCTION_BLOCK]
    public class DERIVAT
    {
        [VAR_INPUT("BOOL")]
        public bool ENABLE;
        [VAR_INPUT("BOOL")]
        public bool RUN;
        [VAR_INPUT("REAL")]
        public float XIN;
        [VAR_INPUT("TIME")]
        public int CYCLE;
        [VAR_OUTPUT("REAL")]
        public float XOUT;
        float D_X1;
        float D_X2;
        float D_X3;

        public void __Init()
        {
        }
        public void __Process()
        {
            if (ENABLE)
            {
                if (RUN)
                {
                    // For a ramp that rises by 1 per call (history 9, 8, 7 and XIN 10), the
                    // numerator is 3*3 + 9 - 8 = 10, so XOUT = 1 / (CYCLE/1000).
                    XOUT = (3f * (XIN - D_X3) + D_X1 - D_X2) / (10f * ((float)CYCLE / 1000f));
                    D_X3 = D_X2;
                    D_X2 = D_X1;
                    D_X1 = XIN;
                }
                else
                {
                    XOUT = 0f;
                    D_X3 = XIN;
                    D_X2 = XIN;
                    D_X1 = XIN;
                }
            }
        }
    } 
    #endregion
}
