/*
 * Clamps a LINT (long) IN into MN to MX. __Process_ENO writes the result through its ref
 * parameter, ignores that parameter's incoming value, and returns MN < MX.
 */
namespace PILOT_61131
{
    using Pilot.Iec61131;	

    [FUNCTION("LINT")]
    public class LIMIT_LINT
    {
        public static long __Process(
            [VAR_INPUT("LINT")]
            long MN,
            [VAR_INPUT("LINT")]
            long IN,
            [VAR_INPUT("LINT")]
            long MX
        )
        {
            long ret = IN;

            if (IN < MN)
            {
                ret = MN;
            }

            // Because ret may already hold MN, reversed bounds collapse to MX; equal bounds return
            // that single value.
            if (ret > MX)
            {
                ret = MX;
            }

            return ret;
        }

		public static bool __Process_ENO(
            ref long LIMIT,

            [VAR_INPUT("LINT")]
            long MN,
            [VAR_INPUT("LINT")]
            long IN,
            [VAR_INPUT("LINT")]
            long MX
        )
		{
            bool ENO;

            LIMIT = __Process(MN, IN, MX);
            ENO = MN < MX;

			return ENO;
		}
	}
}
