/*
 * IEC SIZEOF function: returns the ANY argument's nLength as a UDINT, or 0 when it is not
 * positive.
 */
using Pilot.Iec61131;
using System;

namespace PILOT_RT
{
    [FUNCTION("UDINT")]
    public class SIZEOF
    {
        public static UInt32 __Process([VAR_INPUT("ANY", true)] ref Any IN)
        {
            var len = (int)IN.nLength;

            if(len > 0)
                return (UInt32)len;
            return 0;
        }
    }
}
