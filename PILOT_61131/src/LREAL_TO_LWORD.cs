/*
 * Rounds an LREAL half away from zero into an LWORD. The ENO variant passes when IN runs from 0 up
 * to ulong.MaxValue, which converts to 2^64 as a double.
 */
using Pilot.Iec61131;


namespace PILOT_61131
{
	[FUNCTION("LWORD", IsInline = true)]  
	public static class LREAL_TO_LWORD
	{
		public static ulong __Process([VAR_INPUT("LREAL"), NameVisible(false)] double IN)
		{
			return (ulong)((IN > 0) ? IN + 0.5d : IN - 0.5d);
		}

		public static bool __Process_ENO(out ulong OUT, [VAR_INPUT("LREAL"), NameVisible(false)] double IN)
		{
            OUT = (IN > 0) ? (ulong)(IN + 0.5) : (ulong)(IN - 0.5);

            return IN >= ulong.MinValue && IN <= ulong.MaxValue;
        }
	}
}
