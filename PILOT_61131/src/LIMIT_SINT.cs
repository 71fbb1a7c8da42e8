/*
 * Clamps a SINT (sbyte) IN into MN to MX, lower bound first. __Process_ENO copies the clamped
 * value out and flags true only when MN is below MX.
 */
namespace PILOT_61131
{
    using Pilot.Iec61131;	

    [FUNCTION("SINT")]
    public class LIMIT_SINT
	{
        public static sbyte __Process(
            [VAR_INPUT("SINT")]
            sbyte MN,
            [VAR_INPUT("SINT")]
            sbyte IN,
            [VAR_INPUT("SINT")]
            sbyte MX
        )
        {
            sbyte ret = IN;

            if (IN < MN)
            {
                ret = MN;
            }

            // Tests the already raised ret, so MN=5, MX=-5, IN=0 becomes 5 and then -5.
            if (ret > MX)
            {
                ret = MX;
            }

            return ret;
        }

		public static bool __Process_ENO(
            out sbyte LIMIT,
            [VAR_INPUT("SINT")]
            sbyte MN,
            [VAR_INPUT("SINT")]
            sbyte IN,
            [VAR_INPUT("SINT")]
            sbyte MX
        )
		{
            bool ENO;

            LIMIT = __Process(MN, IN, MX);
            ENO = MN < MX;

			return ENO;
		}
	}
}
