/*
 * Clamps an INT (short) IN into MN to MX, lower bound first and upper bound second. The ENO
 * variant copies that result and flags true only for MN strictly below MX.
 */
namespace PILOT_61131
{
    using Pilot.Iec61131;
    
    [FUNCTION("INT")]
    public class LIMIT_INT
    {
        public static short __Process(
            [VAR_INPUT("INT")]
            short MN,
            [VAR_INPUT("INT")]
            short IN,
            [VAR_INPUT("INT")]
            short MX
        )
        {
            short ret = IN;

            if (IN < MN)
            {
                ret = MN;
            }

            // Checking ret after the MN step means reversed bounds always end at MX, for example
            // MN=4, MX=2 gives 2.
            if (ret > MX)
            {
                ret = MX;
            }

            return ret;
        }

		public static bool __Process_ENO(
            out short LIMIT,
            [VAR_INPUT("INT")]
            short MN,
            [VAR_INPUT("INT")]
            short IN,
            [VAR_INPUT("INT")]
            short MX
        )
		{
            bool ENO;

            LIMIT = __Process(MN, IN, MX);
            ENO = MN < MX;

			return ENO;
		}
	}
}
