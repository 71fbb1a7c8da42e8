/*
 * Runs a positional PID on ERROR = PV - SP, so the output rises while PV is above SP. In AUTO the
 * integral accumulates ERROR times CYCLE/1000, and the derivative uses the same four-sample
 * estimate as DERIVAT. Outside AUTO the integral is preset so the output equals KP*X0.
 */
using Pilot.Iec61131;

namespace PILOT_ELC_LIB
{
    #region PID
    [FUNCTION_BLOCK]
    public class PID
    {
        [VAR_INPUT("BOOL")]
        public bool ENABLE;
        [VAR_INPUT("BOOL")]
        public bool AUTO;
        [VAR_INPUT("REAL")]
        public float PV;
        [VAR_INPUT("REAL")]
        public float SP;
        [VAR_INPUT("REAL")]
        public float X0;
        [VAR_INPUT("REAL")]
        public float KP;
        [VAR_INPUT("REAL")]
        public float TR;
        [VAR_INPUT("REAL")]
        public float TD;
        [VAR_INPUT("TIME")]
        public int CYCLE;
        [VAR_OUTPUT("REAL")]
        public float XOUT;

        float ERROR;
        float I_XOUT;
        float D_XOUT;
        float D_X1;
        float D_X2;
        float D_X3;

        public void __Init()
        {
        }
        public void __Process()
        {
            if (!ENABLE)
            {
                return;
            }
            ERROR = PV - SP;
            if (AUTO)
            {
                I_XOUT += ERROR * (CYCLE / 1000f);
                D_XOUT = (3f * (ERROR - D_X3) + D_X1 - D_X2) / (10f * (CYCLE / 1000f));
                D_X3 = D_X2;
                D_X2 = D_X1;
                D_X1 = ERROR;
            }
            else
            {
                // Trace: with I_XOUT = TR*(X0 - ERROR) and D_XOUT = 0, XOUT = KP*(ERROR + X0 -
                // ERROR) = KP*X0. The first automatic call then continues from that integral
                // without a jump.
                I_XOUT = TR * (X0 - ERROR);
                D_XOUT = 0f;
                D_X3 = ERROR;
                D_X2 = ERROR;
                D_X1 = ERROR;
            }
            XOUT = KP * (ERROR + I_XOUT / TR + D_XOUT * TD);
        }
    } 
    #endregion
}
