/*
 * Integrates XIN over time with the rectangle rule, adding XIN times CYCLE/1000 to XOUT on each
 * running call. ENABLE false freezes both outputs. R1 loads X0 into XOUT and clears Q; Q is true
 * on any enabled call without R1.
 */
using Pilot.Iec61131;

namespace PILOT_ELC_LIB
{
    #region INTEGRAL
    [FUNCTION_BLOCK]
    public class INTEGRAL
    {
        [VAR_INPUT("BOOL")]
        public bool ENABLE;
        [VAR_INPUT("BOOL")]
        public bool RUN;
        [VAR_INPUT("BOOL")]
        public bool R1;
        [VAR_INPUT("REAL")]
        public float XIN;
        [VAR_INPUT("REAL")]
        public float X0;
        [VAR_INPUT("TIME")]
        public int CYCLE;
        [VAR_OUTPUT("BOOL")]
        public bool Q;
        [VAR_OUTPUT("REAL")]
        public float XOUT;
        
        public void __Init()
        {
        }
        public void __Process()
        {
            if (!ENABLE)
            {
                return;
            }
            Q = !R1;
            if (R1)
            {
                XOUT = X0;
                return;
            }
            if (RUN)
            {
                // For XIN = 2 and CYCLE = 100, each call adds 0.2. With RUN false the sum is held.
                XOUT += XIN * (CYCLE / 1000f);
            }
        }
    } 
    #endregion
}
