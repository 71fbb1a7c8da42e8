/*
 * Applies a first-order lag. While RUN is true, XOUT moves the fraction _K of the way toward XIN
 * on each call; while RUN is false, XOUT follows XIN and _K is recomputed.
 */
using Pilot.Iec61131;
namespace PILOT_61131
{
    [FUNCTION_BLOCK()]
    public class LAG1
    {
        [VAR_INPUT("BOOL")]
        public bool RUN = false;
        [VAR_INPUT("REAL")]
        public float XIN = 0.0f;
        [VAR_INPUT("TIME")]
        public int TAU = 0;
        [VAR_INPUT("TIME")]
        public int CYCLE;
        [VAR_OUTPUT("REAL")]
        public float XOUT = 0.0f;
        [VAR_OUTPUT("REAL")]
        float _K = 0.0f;
        public void __Init()
        {
            RUN = false;
            XIN = 0.0f;
            TAU = 0;
            CYCLE = 100;
            XOUT = 0.0f;
            _K = 0.0f;
        }
        public void __Process()
        {
            if (RUN == true)
            {
                XOUT = XOUT + _K * (XIN - XOUT);
                return;
            }
            XOUT = XIN;
            // Adding 0.0f makes this a float division. CYCLE 100 and TAU 900 give 0.1, so XOUT
            // closes 10% of the gap per call. New TAU or CYCLE values take effect only on a call
            // with RUN false.
            _K = (0.0f + CYCLE) / (CYCLE + TAU);
        }
    }
}
