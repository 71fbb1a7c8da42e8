/*
 * Adds XIN times CYCLE to XOUT on each call while RUN is true. R1 overrides this and loads X0 into
 * XOUT instead, and Q is the inverse of R1.
 */
using Pilot.Iec61131;
namespace PILOT_61131
{
    [FUNCTION_BLOCK()]
    public class INTEGRAL
    {
        [VAR_INPUT("BOOL")]
        public bool RUN = false;
        [VAR_INPUT("BOOL")]
        public bool R1 = false;
        [VAR_INPUT("REAL")]
        public float XIN = 0.0f;
        [VAR_INPUT("REAL")]
        public float X0 = 0.0f;
        [VAR_INPUT("TIME")]
        public int CYCLE;
        [VAR_OUTPUT("BOOL")]
        public bool Q = false;
        [VAR_OUTPUT("REAL")]
        public float XOUT = 0.0f;
        public void __Init()
        {
            RUN = false;
            R1 = false;
            XIN = 0.0f;
            X0 = 0.0f;
            // After __Init, CYCLE defaults to 100, so an XIN of 0.5 adds 50 to XOUT on every
            // running call.
            CYCLE = 100;
            Q = false;
            XOUT = 0.0f;
        }
        public void __Process()
        {
            Q = !R1;
            if (R1 == true)
            {
                XOUT = X0;
            }
            else
            {
                if (RUN == true)
                {
                    // When both RUN and R1 are false, XOUT keeps its last value.
                    XOUT = XOUT + XIN * CYCLE;
                }
            }
        }
    }
}
