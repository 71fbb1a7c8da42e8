using Pilot.Iec61131;

namespace PILOT_61131
{
    [FUNCTION("DINT", IsInline = true)]
	public static class REAL_TO_DINT
	{
		public static int __Process([VAR_INPUT("REAL"), NameVisible(false)] float IN)
		{
			// Rounds half away from zero in single precision, then truncates toward zero.
			int result = (int)((IN > 0) ? (IN + 0.5f) : (IN - 0.5f));
			return result;
		}

		public static bool __Process_ENO(out int OUT, [VAR_INPUT("REAL"), NameVisible(false)] float IN)
		{
            OUT = (IN > 0) ? (int)(IN + 0.5f) : (int)(IN - 0.5f);
            // Both bounds are exclusive, at plus or minus 2097152, which is far narrower than the
            // int range.
            return (IN > -2097152.0f) && (IN < 2097152.0f);
        }
	}
}
