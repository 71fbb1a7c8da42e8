/*
 * Detects a falling edge: Q is true only on the call where CLK changes from true to false.
 */
using Pilot.Iec61131;
namespace PILOT_61131
{
    [FUNCTION_BLOCK()]
    public class F_TRIG
    {
        private bool bLastClk;
        [VAR_INPUT("BOOL")]
        public bool CLK = false;
        [VAR_OUTPUT("BOOL")]
        public bool Q = false;
        public void __Init()
        {
            return;
        }
        public void __Process()
        {
            Q = !CLK & bLastClk;
            // CLK is saved only after Q is computed, so Q lasts for just one call.
            bLastClk = CLK;
        }
        public void __Destroy()
        {
            return;
        }
    }
}
