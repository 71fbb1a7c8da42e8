/*
 * Signals a runtime event, looked up by the EVENT number through RtResource, on each rising edge
 * of CLK. RESULT is true only on the call where the edge happened and the lookup returned an
 * object. Otherwise RESULT is false, and a lookup that finds nothing is reported on the trace
 * output.
 */
using System.Diagnostics;
using PILOT_RT;
using Pilot.Iec61131;

namespace PILOT_ELC_LIB
{
    #region TRIGGER
    [FUNCTION_BLOCK]
    public class EVENT_TASK
    {
        bool _prev_CLK;

        [VAR_INPUT("BOOL")]
        public bool CLK;
        [VAR_INPUT("INT")]
        public short EVENT;
        [VAR_OUTPUT("BOOL")]
        public bool RESULT;

        public void __Init()
        {
        }

        public void __RInit()
        {
        }

        public void __Destroy()
        {
        }

        public void __Process()
        {
            RESULT = false;
            bool clk = CLK;
            if (clk && clk != _prev_CLK)
            {
                var wh = RtResource.PILOT_GetEvent(EVENT);
                if (wh != null)
                {
                    wh.Set();
                   RESULT = true;
                }
                else
                {
                    System.Diagnostics.Trace.WriteLine(string.Format("Event {0} not found!", EVENT));
                }
            }
            // CLK is stored on every call, not just on edges, so holding CLK true fires only once.
            // CLK must be false on a later call before it can fire again.
            _prev_CLK = clk;
        }
    } 
    #endregion
}
