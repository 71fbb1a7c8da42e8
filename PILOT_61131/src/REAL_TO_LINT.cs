/*
 * Rounds a REAL half away from zero into a LINT, so 2.5f becomes 3.0f and truncates to 3. The ENO
 * variant checks the unrounded IN against the LINT range, and a NaN input fails.
 */
using Pilot.Iec61131;


namespace PILOT_61131
{
    [FUNCTION("LINT", IsInline = true)]
	public static class REAL_TO_LINT
	{
		public static long __Process([VAR_INPUT("REAL"), NameVisible(false)] float IN)
		{
			return (long)((IN > 0) ? (IN + 0.5f) : (IN - 0.5f));
		}

		public static bool __Process_ENO(out long OUT, [VAR_INPUT("REAL"), NameVisible(false)] float IN)
		{
            OUT = (IN > 0) ? (long)(IN + 0.5f) : (long)(IN - 0.5f);

            // The LINT range, -2^63 up to, but not including, 2^63.
            return (IN >= -9223372036854775808.0f) && (IN < 9223372036854775808.0f);
        }
	}
}
