/*
 * A pulse timer driven by the millisecond TickCount: a rising edge of IN starts a pulse, and Q
 * stays true for PT whatever IN does meanwhile. While Q is true, every branch advances time
 * through GetElapsedTime, which updates ET and ends the pulse once PT has passed.
 */
using Pilot.Iec61131;
using System;
namespace PILOT_61131
{
    [FUNCTION_BLOCK()]
    public class TP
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
                    // A rising edge during a running pulse does not restart it; time simply
                    // advances.
                    if (Q == true)
                    {
                        GetElapsedTime();
                    }
                    else
                    {
                        // Unlike TON, Q turns true on the same call as the rising edge.
                        uStartTime = (uint)System.Environment.TickCount;
                        Q = true;
                        ET = 0;
                    }
                }
                else
                {
                    if (Q == true)
                    {
                        GetElapsedTime();
                    }
                    else
                    {
                        // A falling edge after the pulse has ended drops ET from PT back to 0.
                        ET = 0;
                    }
                }
            }
            else
            {
                if (Q == true)
                {
                    GetElapsedTime();
                }
                else if (IN == false)
                {
                    // After a pulse, ET holds at PT while IN stays TRUE and is 0 once IN is FALSE.
                    ET = 0;
                }
            }
        }
        public void __Destroy()
        {
            return;
        }
        private void GetElapsedTime()
        {
            uCurrentTime = (uint)System.Environment.TickCount;
            uElapsedTime = uCurrentTime - uStartTime;
            // With PT 200, a call 150 ms after the start gives ET 150. A call at 230 ms ends the
            // pulse with Q false and ET 200; unsigned subtraction covers a TickCount wrap.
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
}
