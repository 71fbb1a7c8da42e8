/*
 * An on-delay timer driven by the millisecond TickCount: Q turns true once IN has stayed true for
 * PT. ET shows the time so far, capped at PT. Every change of IN clears Q and ET, and a rising
 * edge also records the start time.
 */
using Pilot.Iec61131;
using System;
namespace PILOT_61131
{
    [FUNCTION_BLOCK()]
    public class TON
    {
        private bool bLastIn;
        [VAR_OUTPUT("TIME")]
        public uint ET = 0;
        [VAR_INPUT("BOOL")]
        public bool IN = false;
        [VAR_INPUT("TIME")]
        public uint PT = 0;
        [VAR_OUTPUT("BOOL")]
        public bool Q = false;
        private uint uCurrentTime;
        private uint uElapsedTime;
        private uint uStartTime;
        public void __Init()
        {
            return;
        }
        public void __Process()
        {
            if (IN != bLastIn)
            {
                bLastIn = IN;
                if (IN == true)
                {
                    uStartTime = (uint)System.Environment.TickCount;
                }
                else
                {
                    uStartTime = 0;
                }
                Q = false;
                ET = 0;
                // Because the edge call returns early, Q can first become true on the call after
                // IN rises, even when PT is 0.
                return;
            }
            if (IN == true && Q == false)
            {
                uCurrentTime = (uint)System.Environment.TickCount;
                // Unsigned subtraction gives the right difference even across a TickCount wrap.
                // With PT 1000 and 400 ms passed, ET is 400 and Q is false. From 1000 ms onward, Q
                // stays true and ET equals PT until IN changes.
                uElapsedTime = uCurrentTime - uStartTime;
                if (uElapsedTime < PT)
                {
                    ET = uElapsedTime;
                }
                else
                {
                    Q = true;
                    ET = PT;
                }
            }
        }
        public void __Destroy()
        {
            return;
        }
    }
}
