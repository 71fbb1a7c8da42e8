/*
 * Clamps a DINT (int) IN into MN to MX by raising it to MN and then lowering the result to MX.
 * __Process_ENO reuses that result and returns true only when MN is strictly below MX.
 */
namespace PILOT_61131
{
    using Pilot.Iec61131;

    [FUNCTION("DINT")]
    public class LIMIT_DINT
    {
        public static int __Process(
            [Pilot.Iec61131.VAR_INPUT("DINT")]
            int MN,
            [Pilot.Iec61131.VAR_INPUT("DINT")]
            int IN,
            [VAR_INPUT("DINT")]
            int MX
        )
        {
            int ret = IN;

            if (IN < MN)
            {
                ret = MN;
            }

            // Tests ret rather than IN, so the upper bound wins when MN exceeds MX: MN=10, MX=5,
            // IN=3 gives 10, then 5.
            if (ret > MX)
            {
                ret = MX;
            }

            return ret;
        }

        public static bool __Process_ENO(ref int LIMIT,
            [Pilot.Iec61131.VAR_INPUT("DINT")]
            int MN,
            [Pilot.Iec61131.VAR_INPUT("DINT")]
            int IN,
            [VAR_INPUT("DINT")]
            int MX
        )
        {
            bool ENO;

            LIMIT = __Process(MN, IN, MX);
            ENO = MN < MX;

            return ENO;
        }
    }
}
