/*
 * Returns the current length of the IEC string IN1 as an INT, taken from its currentLength field
 * without reading the buffer.
 */
using Pilot.Iec61131;
using System.Collections.Immutable;
using System.Runtime.CompilerServices;

namespace PILOT_61131
{
    [FUNCTION(hasEn: false, Pin: "INT")]
    public class LEN__
    {
        public static short __Process([VAR_INPUT("STRING", true)] [NameVisible(false)] ref IecStringEx IN1)
        {
            return IN1.currentLength;
        }
    }
}
