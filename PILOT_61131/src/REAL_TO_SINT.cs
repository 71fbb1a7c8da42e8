/*
 * Rounds a REAL half away from zero into a SINT, so -127.5f becomes -128. The ENO variant passes
 * only when the unrounded IN is in -128..127.
 */
using Pilot.Iec61131;


namespace PILOT_61131
{
    [FUNCTION("SINT", IsInline = true)]  
	public static class REAL_TO_SINT
	{
		public static sbyte __Process([VAR_INPUT("REAL"), NameVisible(false)] float IN)
		{
			return (sbyte)((IN > 0) ? (IN + 0.5f) : (IN - 0.5f));
		}

		public static bool __Process_ENO(out sbyte OUT, [VAR_INPUT("REAL"), NameVisible(false)] float IN)
		{
            OUT = (IN > 0) ? (sbyte)(IN + 0.5f) : (sbyte)(IN - 0.5f);

            return (IN <= sbyte.MaxValue) && (IN >= sbyte.MinValue);
        }
	}
}
