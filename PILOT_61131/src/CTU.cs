/*
 * Counts CV up by one on each rising edge of CU until it reaches PV, and clears CV while RESET is
 * true. Q is true once CV is at or above PV.
 */
using Pilot.Iec61131;
namespace PILOT_61131
{
    [FUNCTION_BLOCK()]
    public class CTU
    {
        private bool bLastCu;
        [VAR_INPUT("BOOL")]
        public bool CU = false;
        [VAR_OUTPUT("INT")]
        public short CV = 0;
        [VAR_INPUT("INT")]
        public short PV = 0;
        [VAR_OUTPUT("BOOL")]
        public bool Q = false;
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
                // The edge test compares CU with bLastCu from the previous call. With PV of 3 and
                // CU pulsing, CV goes 1, 2, 3 and then stays.
                if (CU == true && !bLastCu && CV < PV)
                {
                    CV = (short)(CV + 1);
                }
            }
            Q = CV >= PV;
            // The edge memory is saved even while RESET holds.
            bLastCu = CU;
        }
        public void __Destroy()
        {
            return;
        }
    }
}
