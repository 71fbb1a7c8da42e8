/*
 * Forms ERROR = PV - SP on each call and passes it to an INTEGRAL and a DERIVATIVE instance, both
 * driven by AUTO. It then outputs KP * (ERROR + integral / TR + derivative * TD).
 */
using Pilot.Iec61131;
namespace PILOT_61131
{
    [FUNCTION_BLOCK()]
    public class PID
    {
        [VAR_INPUT("BOOL")]
        public bool AUTO = false;
        [VAR_INPUT("REAL")]
        public float PV = 0.0f;
        [VAR_INPUT("REAL")]
        public float SP = 0.0f;
        [VAR_INPUT("REAL")]
        public float X0 = 0.0f;
        [VAR_INPUT("REAL")]
        public float KP;
        [VAR_INPUT("REAL")]
        public float TR = 0.0f;
        [VAR_INPUT("REAL")]
        public float TD = 0.0f;
        [VAR_INPUT("TIME")]
        public int CYCLE;
        [VAR_OUTPUT("REAL")]
        public float XOUT = 0.0f;
        [VAR_OUTPUT("REAL")]
        public float ERROR = 0.0f;
        INTEGRAL _ITERM;
        DERIVATIVE _DTERM;
        public void __Init()
        {
            AUTO = false;
            PV = 0.0f;
            SP = 0.0f;
            X0 = 0.0f;
            KP = 1.0f;
            TR = 1.0f;
            TD = 0.0f;
            CYCLE = 100;
            XOUT = 0.0f;
            _DTERM = new DERIVATIVE();
            _ITERM = new INTEGRAL();
            // __Process relies on __Init having created _ITERM and _DTERM.
            _DTERM.__Init();
            _ITERM.__Init();
        }
        public void __Process()
        {
            ERROR = PV - SP;
            _ITERM.RUN = AUTO;
            _ITERM.R1 = !AUTO;
            _ITERM.XIN = ERROR;
            // While AUTO is false, the integral is loaded with TR * (X0 - ERROR) and the
            // derivative outputs 0. The sum is then ERROR + (X0 - ERROR) = X0, so XOUT = KP * X0,
            // and switching to AUTO continues from that output.
            _ITERM.X0 = TR * (X0 - ERROR);
            _ITERM.CYCLE = CYCLE;
            _ITERM.__Process();
            _DTERM.RUN = AUTO;
            _DTERM.XIN = ERROR;
            _DTERM.CYCLE = CYCLE;
            _DTERM.__Process();
            XOUT = KP * (ERROR + _ITERM.XOUT / TR + _DTERM.XOUT * TD);
        }
    }
}
