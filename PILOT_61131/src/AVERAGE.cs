using Pilot.Iec61131;
namespace PILOT_61131
{
    /// <summary>
    /// Moving average of the last N samples, kept as a running sum fed by a DELAY.
    /// </summary>
    [FUNCTION_BLOCK()]
    public class AVERAGE
    {
        [VAR_INPUT("BOOL")]
        public bool RUN = false;
        [VAR_INPUT("REAL")]
        public float XIN = 0.0f;
        [VAR_INPUT("INT")]
        public short N = 0;
        [VAR_OUTPUT("REAL")]
        public float XOUT = 0.0f;
        float _SUM = 0.0f;
        DELAY _FIFO;
        public void __Init()
        {
            RUN = false;
            XIN = 0.0f;
            N = 0;
            XOUT = 0.0f;
            _SUM = 0.0f;
            _FIFO = new DELAY();
            _FIFO.__Init();
        }
        public void __Process()
        {
            _FIFO.RUN = RUN;
            _FIFO.XIN = XIN;
            _FIFO.N = N;
            _FIFO.__Process();
            // Once the FIFO has shifted, its output is the sample leaving the window: take it away
            // and add XIN, the one that enters.
            _SUM = _SUM - _FIFO.XOUT + XIN;
            if (RUN == true)
            {
                XOUT = _SUM / N;
                return;
            }
            // While stopped, the FIFO is filled with XIN, so the sum is preset to match it.
            _SUM = N * XIN;
            XOUT = XIN;
        }
    }
}
