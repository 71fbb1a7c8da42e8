/*
 * Clamps an LREAL (double) IN into MN to MX, raising it to MN before lowering it to MX.
 * __Process_ENO computes LIMIT first, then returns false when any argument's raw bits match one of
 * three listed constants or when MN is not strictly below MX.
 */
namespace PILOT_61131
{
    using Pilot.Iec61131;	

    [FUNCTION("LREAL")]
    public class LIMIT_LREAL
	{
        public static double __Process(
            [VAR_INPUT("LREAL")]
            double MN,
            [VAR_INPUT("LREAL")]
            double IN,
            [VAR_INPUT("LREAL")]
            double MX
        )
        {
            double ret = IN;

            // A NaN IN or a NaN bound makes its comparison false, so NaN inputs pass through
            // without triggering either clamp.
            if (IN < MN)
            {
                ret = MN;
            }

            if (ret > MX)
            {
                ret = MX;
            }

            return ret;
        }
		public static bool __Process_ENO(
            out double LIMIT,
            [VAR_INPUT("LREAL")]
            double MN,
            [VAR_INPUT("LREAL")]
            double IN,
            [VAR_INPUT("LREAL")]
            double MX
        )
		{
			bool ENO;

            LIMIT = __Process(MN, IN, MX);

			unsafe
			{
				ulong arg1 = *((ulong*)((void*)(&IN)));
				ulong arg2 = *((ulong*)((void*)(&MN)));
				ulong arg3 = *((ulong*)((void*)(&MX)));

				// Uses exact ulong equality, so only those three bit patterns clear the flag. MN
				// >= MX is false when either bound is NaN, so a NaN bound that matches no listed
				// pattern can still leave the flag true.
				if
					((arg1 == 0x7FF0000000000000) ||
					(arg1 == 0xFFF0000000000000) ||
					(arg1 == 0xFFF8000000000000) ||
					(arg2 == 0x7FF0000000000000) ||
					(arg2 == 0xFFF0000000000000) ||
					(arg2 == 0xFFF8000000000000) ||
					(arg3 == 0x7FF0000000000000) ||
					(arg3 == 0xFFF0000000000000) ||
					(arg3 == 0xFFF8000000000000) ||
					(MN >= MX))
				{
					ENO = false;
				}
				else
				{
					ENO = true;
				}
				return ENO;
			}
		}
	}
}
