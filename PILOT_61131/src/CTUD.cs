/*
 * Combines the up and down counter rules in a fixed priority. RESET clears CV first; otherwise
 * LOAD copies PV; otherwise a rising edge of CU counts up toward PV, or else a rising edge of CD
 * counts down toward zero. QU flags CV at or above PV, and QD flags CV at or below zero.
 */
using Pilot.Iec61131;
namespace PILOT_61131
{
    [FUNCTION_BLOCK()]
    public class CTUD
    {
        private bool bLastCd;
        private bool bLastCu;
        [VAR_INPUT("BOOL")]
        public bool CD = false;
        [VAR_INPUT("BOOL")]
        public bool CU = false;
        [VAR_OUTPUT("INT")]
        public short CV = 0;
        [VAR_INPUT("BOOL")]
        [NAME("LD")]
        public bool LOAD = false;
        [VAR_INPUT("INT")]
        public short PV = 0;
        [VAR_OUTPUT("BOOL")]
        public bool QD = false;
        [VAR_OUTPUT("BOOL")]
        public bool QU = false;
        [VAR_INPUT("BOOL")]
        [NAME("R")]
        public bool RESET = false;
        public void __Init()
        {
            return;
        }
        public void __Process()
        {
            if (RESET == true)
            {
                CV = 0;
            }
            else
            {
                if (LOAD == true)
                {
                    CV = PV;
                }
                else
                {
                    // The up branch takes priority when CU and CD rise on the same call. If CV is
                    // already at PV, that test fails and the else branch lets the CD edge
                    // decrement instead.
                    if (CU == true && !bLastCu && CV < PV)
                    {
                        CV = (short)(CV + 1);
                    }
                    else
                    {
                        if (CD == true && !bLastCd && CV > 0)
                        {
                            CV = (short)(CV - 1);
                        }
                    }
                }
            }
            QU = CV >= PV;
            QD = CV <= 0;
            // Both edge memories update on every call, including during RESET or LOAD, so edges
            // seen then are not counted later.
            bLastCu = CU;
            bLastCd = CD;
        }
        public void __Destroy()
        {
            return;
        }
    }
}
