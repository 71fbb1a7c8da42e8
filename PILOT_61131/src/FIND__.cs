/*
 * Returns the 1-based position of the first place where IN2 occurs inside IN1, or 0 when it does
 * not occur. It scans IN1 once and keeps two values: result, the candidate start, and index, the
 * number of IN2 bytes matched so far. On a partial mismatch it rewinds to the byte after the
 * candidate start.
 */
using Pilot.Iec61131;
using System.Collections.Immutable;
using System.Runtime.CompilerServices;
namespace PILOT_61131
{
    [FUNCTION(hasEn: false, Pin: "INT")]
    public class FIND__
    {
        public unsafe static short __Process([VAR_INPUT("STRING", true)] ref IecStringEx IN1, [VAR_INPUT("STRING", true)] ref IecStringEx IN2)
        {
            short result = 0;

            // A pattern longer than the text can never match, so the result stays 0 without
            // scanning.
            if (IN2.currentLength <= IN1.currentLength)
            {
                byte* In1 = IN1.GetIecString();
                byte* In2 = IN2.GetIecString();
                short in1length = IN1.currentLength;
                short index = 0;

                for (short i = 0; i < in1length; i++)
                {
                    if (In1[i] == In2[index])
                    {
                        // Only the first byte of a run sets the start; result is 1-based, so i = 2
                        // gives 3.
                        if (result == 0)
                        {
                            result = (short)(i + 1);
                        }

                        index++;

                        if (index == IN2.currentLength)
                        {
                            break;
                        }
                    }
                    else
                    {
                        if (index > 0)
                        {
                            // Setting i to result - 1 makes the loop's i++ resume at the byte
                            // after the failed start. Example: IN1 "ABAC", IN2 "AC": the match at
                            // 1 fails at 'B', the scan resumes at index 1, the match then starts
                            // at 3, and 3 is returned.
                            i = (short)(result - 1);
                        }
                        result = 0;
                        index = 0;
                    }
                }

                // A run that is still incomplete when IN1 ends, such as "AB" searched in "XA",
                // counts as no match.
                if (index < IN2.currentLength)
                {
                    result = 0;
                }
            }
            return result;
        }
    }
}
