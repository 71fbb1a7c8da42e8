/*
 * Rounds a REAL half away from zero into an INT, so -0.5f becomes -1. The ENO variant passes only
 * when the unrounded IN is in -32768..32767.
 */
using System;
using Pilot.Iec61131;


namespace PILOT_61131
{
    [FUNCTION("INT", IsInline = true)]  
	public static class REAL_TO_INT
	{
		public static short __Process([VAR_INPUT("REAL"), NameVisible(false)] float IN)
		{
			return (short)((IN > 0) ? (IN + 0.5f) : (IN - 0.5f));
		}

		public static bool __Process_ENO(out short OUT, [VAR_INPUT("REAL"), NameVisible(false)] float IN)
		{
            OUT = (IN > 0) ? (short)(IN + 0.5f) : (short)(IN - 0.5f);

            return (IN <= Int16.MaxValue) && (IN >= Int16.MinValue);
        }
	}
}
