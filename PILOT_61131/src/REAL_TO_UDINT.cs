/*
 * Rounds a REAL half away from zero into a UDINT, so 4.5f becomes 5. Both methods use the same
 * conversion, and the ENO result is judged on IN before rounding.
 */
using Pilot.Iec61131;

namespace PILOT_61131
{
    [FUNCTION("UDINT", IsInline = true)]
    public static class REAL_TO_UDINT
	{
		public static uint __Process([VAR_INPUT("REAL"), NameVisible(false)] float IN)
		{
			return (IN > 0) ? (uint)(IN + 0.5f) : (uint)(IN - 0.5f);
		}

		public static bool __Process_ENO(out uint OUT, [VAR_INPUT("REAL"), NameVisible(false)] float IN)
		{
            OUT = (IN > 0) ? (uint)(IN + 0.5f) : (uint)(IN - 0.5f);

            // Accepts the DWORD range, 0 up to, but not including, 2^32.
            return (IN >= 0.0f) && (IN < 4294967296.0f);
        }
	}
}
