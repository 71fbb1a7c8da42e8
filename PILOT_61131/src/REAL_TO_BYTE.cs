/*
 * Rounds a REAL half away from zero into a BYTE, so 3.5f becomes 4. The ENO variant passes only
 * when IN is in 0..255 before rounding.
 */
using System;
using Pilot.Iec61131;

namespace PILOT_61131
{
    [FUNCTION("BYTE", IsInline = true)]
	public static class REAL_TO_BYTE
	{
		public static byte __Process([VAR_INPUT("REAL"), NameVisible(false)] float IN)
		{
			return (byte)((IN > 0) ? (IN + 0.5f) : (IN - 0.5f));
		}

		public static bool __Process_ENO(out byte OUT, [VAR_INPUT("REAL"), NameVisible(false)] float IN)
		{
            OUT =(IN > 0) ? (byte)(IN + 0.5f) : (byte)(IN - 0.5f);

            return ((IN <= Byte.MaxValue) && (IN >= Byte.MinValue));
        }
	}
}
