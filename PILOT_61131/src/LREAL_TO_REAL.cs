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

            // Reinterprets the bits of the REAL result: infinity (IN out of range) and NaN fail.
            float result = OUT;
            UInt32 temp =  *((UInt32*)(&result));
            return ((temp & 0x7fffffff) != 0x7f800000) && !(temp == 0xFFC00000);
        }
    }
}
