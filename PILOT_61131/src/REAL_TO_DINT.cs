/*
 * Rounds a REAL half away from zero into a DINT, so -1.5f becomes -2. The ENO variant checks the
 * unrounded IN, so a NaN input fails both comparisons.
 */
using Pilot.Iec61131;

namespace PILOT_61131
{
    [FUNCTION("DINT", IsInline = true)]
	public static class REAL_TO_DINT
	{
		public static int __Process([VAR_INPUT("REAL"), NameVisible(false)] float IN)
		{
			return (int)((IN > 0) ? (IN + 0.5f) : (IN - 0.5f));
		}

		public static bool __Process_ENO(out int OUT, [VAR_INPUT("REAL"), NameVisible(false)] float IN)
		{
            OUT = (IN > 0) ? (int)(IN + 0.5f) : (int)(IN - 0.5f);
            // The DINT range, -2^31 up to, but not including, 2^31.
            return (IN >= -2147483648.0f) && (IN < 2147483648.0f);
        }
	}
}
