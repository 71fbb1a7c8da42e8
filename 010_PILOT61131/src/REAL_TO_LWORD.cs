using Pilot.Iec61131;

namespace PILOT_61131
{
    [FUNCTION("LWORD", IsInline = true)]
	public static class REAL_TO_LWORD
	{
		public static ulong __Process([VAR_INPUT("REAL"), NameVisible(false)] float IN)
		{
			// Rounds half away from zero before converting to the 64-bit bit string.
			ulong result = (ulong)((IN > 0) ? (IN + 0.5f) : (IN - 0.5f));
			return result;
		}

		public static bool __Process_ENO(out ulong OUT, [VAR_INPUT("REAL"), NameVisible(false)] float IN)
		{
            OUT = (IN > 0) ? (ulong)(IN + 0.5f) : (ulong)(IN - 0.5f);

            // Both bounds are exclusive, at plus or minus 2097152, so small negative inputs also
            // pass.
            return (IN > -2097152.0f) && (IN < 2097152.0f);
        }
	}
}
