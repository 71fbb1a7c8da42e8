/*
 * Ramps XOUT linearly from the X0 value captured while RUN was false toward X1 over TR, advancing
 * time by CYCLE on each call. While RUN is false, XOUT follows X0 and the ramp timer is reset.
 * BUSY reports a ramp still in progress.
 */
using Pilot.Iec61131;
namespace PILOT_ELC_LIB
{
    [FUNCTION_BLOCK()]
    public class RAMP
    {
        [VAR_INPUT("BOOL")]
        public bool RUN;
        [VAR_INPUT("REAL")]
        public float X0 = 0.0f;
        [VAR_INPUT("REAL")]
        public float X1 = 0.0f;
        [VAR_INPUT("TIME")]
        public int TR;
        [VAR_INPUT("TIME")]
        public int CYCLE;
        [VAR_OUTPUT("BOOL")]
        public bool BUSY = false;
        [VAR_OUTPUT("REAL")]
        public float XOUT = 0.0f;
        float _XI = 0.0f;
        int _T = 0;
        public void __Init()
        {
            TR = 1000;
            CYCLE = 100;
        }
        public void __Process()
        {
            BUSY = RUN;
            if (RUN == true)
            {
                // Once _T reaches TR, _T stops growing and XOUT is held at X1. A TR of 0 jumps
                // straight to X1.
                if (_T >= TR)
                {
                    BUSY = false;
                    XOUT = X1;
                    return;
                }
                // The product is computed in float. With _XI 0, X1 10, TR 1000 and CYCLE 100, the
                // outputs are 0, 1, ..., 9, then 10 with BUSY false.
                XOUT = _XI + (X1 - _XI) * _T / TR; ;
                _T = _T + CYCLE; ;
                return;
            }
            XOUT = X0;
            _XI = X0;
            _T = 0;
        }
    }
}
