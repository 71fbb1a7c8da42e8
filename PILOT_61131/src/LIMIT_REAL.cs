/*
 * Clamps a REAL (float) IN into MN to MX, raising it to MN and then lowering it to MX.
 * __Process_ENO stores that result, then clears the flag when any argument's four raw bytes match
 * a rejected pattern or MN is not below MX.
 */
namespace PILOT_61131
{
    using Pilot.Iec61131;	

    [FUNCTION("REAL")]
    public class LIMIT_REAL
    {
        public static float __Process(
            [VAR_INPUT("REAL")]
            float MN,
            [VAR_INPUT("REAL")]
            float IN,
            [VAR_INPUT("REAL")]
            float MX
        )
        {
            float ret = IN;

            // Comparisons with NaN are false, so a NaN IN is returned unchanged.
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
            out float LIMIT,
            [VAR_INPUT("REAL")]
            float MN,
            [VAR_INPUT("REAL")]
            float IN,
            [VAR_INPUT("REAL")]
            float MX
        )
		{
			bool ENO;

            LIMIT = __Process(MN, IN, MX);

			unsafe
			{
				uint movar1;
				uint* pmovar1=&movar1;
				uint movar2;
				uint* pmovar2=&movar2;
				uint movar3;
				uint* pmovar3=&movar3;

				*pmovar1=*((uint*)((void*)(&IN)));
				*pmovar2=*((uint*)((void*)(&MN)));
				*pmovar3=*((uint*)((void*)(&MX)));

			// Each masked test ignores the top bit and so matches two patterns. Together with the
			// exact 0xFFC00000 test, three patterns per argument clear the flag, as do equal or
			// reversed bounds.
			if
				((((*pmovar1)&0x7FFFFFFF)==0x7F800000)||((*pmovar1)==0xFFC00000)||
				(((*pmovar2)&0x7FFFFFFF)==0x7F800000)||((*pmovar2)==0xFFC00000)||
				(((*pmovar3)&0x7FFFFFFF)==0x7F800000)||((*pmovar3)==0xFFC00000)||
				(MN>=MX))
				{
					ENO=false;
				}
				else
				{
					ENO=true;
				}
				return ENO;
			}
		}
	}
}
