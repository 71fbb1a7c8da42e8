/*
 * A latch where set wins: SET1 turns Q1 on, and it stays on until RESET turns it off. When both
 * are true, Q1 stays true.
 */
using Pilot.Iec61131;
namespace PILOT_61131
{
    [FUNCTION_BLOCK()]
    public class SR
    {
        private bool bFlag;
        [VAR_OUTPUT("BOOL")]
        public bool Q1 = false;
        [VAR_INPUT("BOOL")]
        [NAME("R")]
        public bool RESET = false;
        [VAR_INPUT("BOOL")]
        [NAME("S1")]
        public bool SET1 = false;
        public void __Init()
        {
            return;
        }
        public void __Process()
        {
            bFlag = !RESET & Q1;
            // SET1 is OR-ed in last, which is why it overrides RESET.
            Q1 = SET1 | bFlag;
        }
        public void __Destroy()
        {
            return;
        }
    }
}
