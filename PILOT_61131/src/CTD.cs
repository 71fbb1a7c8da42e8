/*
 * Counts CV down by one on each rising edge of CD, but never below zero, and copies PV into CV
 * while LOAD is true. Q is true whenever CV is at or below zero.
 */
using Pilot.Iec61131;
namespace PILOT_61131
{
    [FUNCTION_BLOCK()]
    public class CTD
    {
        private bool bLastCd;
        [VAR_INPUT("BOOL")]
        public bool CD = false;
        [VAR_OUTPUT("INT")]
        public short CV = 0;
        [VAR_INPUT("BOOL")]
        [NAME("LD")]
        public bool LOAD = false;
        [VAR_INPUT("INT")]
        public short PV = 0;
        [VAR_OUTPUT("BOOL")]
        public bool Q = false;
        public void __Init()
        {
            return;
        }
        public void __Process()
        {
            if (LOAD == true)
            {
                CV = PV;
            }
            else
            {
                // A rising edge means CD is true now but was false on the previous call, as held
                // in bLastCd. With PV of 2, two edges give 1 and then 0, after which further edges
                // do nothing.
                if (CD == true && !bLastCd && CV > 0)
                {
                    CV = (short)(CV - 1);
                }
            }
            Q = CV <= 0;
            // The edge memory updates even while LOAD holds, so a CD that rose during a load is
            // not counted afterwards.
            bLastCd = CD;
        }
        public void __Destroy()
        {
            return;
        }
    }
}
