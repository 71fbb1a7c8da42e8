/*
 * Rounds a REAL half away from zero into an LWORD, so 0.4f becomes 0.9f and truncates to 0. The
 * ENO variant tests IN before rounding, and a NaN input fails.
 */
using Pilot.Iec61131;

namespace PILOT_61131
{
    [FUNCTION("LWORD", IsInline = true)]
	public static class REAL_TO_LWORD
	{
		public static ulong __Process([VAR_INPUT("REAL"), NameVisible(false)] float IN)
		{
			return (ulong)((IN > 0) ? (IN + 0.5f) : (IN - 0.5f));
		}

		public static bool __Process_ENO(out ulong OUT, [VAR_INPUT("REAL"), NameVisible(false)] float IN)
		{
            OUT = (IN > 0) ? (ulong)(IN + 0.5f) : (ulong)(IN - 0.5f);

            // The LWORD range, 0 up to, but not including, 2^64.
            return (IN >= 0.0f) && (IN < 18446744073709551616.0f);
        }
	}
}
