using System;
using Pilot.Iec61131;


namespace PILOT_61131
{
    [FUNCTION("REAL", IsInline = true)]
    public static class LREAL_TO_REAL
    {
        public static float __Process([VAR_INPUT("LREAL"), NameVisible(false)] double IN)
        {
            // Narrowing to float rounds to the nearest single-precision value.
            return (float)IN;
        }

        public static unsafe bool __Process_ENO(out float OUT, [VAR_INPUT("LREAL"), NameVisible(false)] double IN)
        {
            OUT = (float)IN;

            // Reinterprets the first four bytes of IN's storage as an unsigned integer, without
            // any conversion.
            UInt32 temp =  *((UInt32*)(&IN));
            return ((temp & 0x7fffffff) != 0x7f800000) && !(temp == 0xFFC00000);
        }
    }
}
