/*
 * A latch where reset wins: SET turns Q1 on, and it stays on across calls until RESET1 turns it
 * off. When both are true, Q1 is false.
 */
using Pilot.Iec61131;
namespace PILOT_61131
{
    [FUNCTION_BLOCK()]
    public class RS
    {
        private bool bFlag;
        [VAR_OUTPUT("BOOL")]
        public bool Q1 = false;
        [VAR_INPUT("BOOL")]
        [NAME("R1")]
        public bool RESET1 = false;
        [VAR_INPUT("BOOL")]
        [NAME("S")]
        public bool SET = false;
        public void __Init()
        {
            return;
        }
        public void __Process()
        {
            bFlag = SET | Q1;
            // RESET1 is applied last, which is why it overrides SET.
            Q1 = !RESET1 & bFlag;
        }
        public void __Destroy()
        {
            return;
        }
    }
}
