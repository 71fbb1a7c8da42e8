/*
 * An off-delay timer driven by the millisecond TickCount. Any change of IN makes Q true, and Q
 * stays true until IN has been false for PT. Meanwhile ET counts up toward PT.
 */
using Pilot.Iec61131;
using System;
namespace PILOT_61131
{
    [FUNCTION_BLOCK()]
    public class TOF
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
            // The change call itself only sets Q and clears ET, then returns, measuring nothing.
            // Only a change to false starts the clock.
            if (IN != bLastIn)
            {
                bLastIn = IN;
                if (IN == false)
                {
                    uStartTime = (uint)System.Environment.TickCount;
                }
                Q = true;
                ET = 0;
                return;
            }
            if (IN == false && Q == true)
            {
                uCurrentTime = (uint)System.Environment.TickCount;
                // Unsigned subtraction gives the right difference even when TickCount wraps. With
                // PT of 500, 520 ms elapsed gives Q false and ET 500.
                uElapsedTime = uCurrentTime - uStartTime;
                if (uElapsedTime < PT)
                {
                    ET = uElapsedTime;
                }
                else
                {
                    Q = false;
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
