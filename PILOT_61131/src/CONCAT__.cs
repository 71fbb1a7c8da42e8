/*
 * Concatenates two IEC strings, IN1 followed by IN2, into the CONCAT output string. Both public
 * entry points call the same private Concat routine: __Process ignores whether it succeeded, and
 * __Process_ENO returns that success flag as the ENO output. If the combined length does not fit
 * in CONCAT's maximum length, nothing is written and the output keeps its previous contents.
 */
using Pilot.Iec61131;
using System.Collections.Immutable;
using System.Runtime.CompilerServices;
namespace PILOT_61131
{
    [FUNCTION(Pin: "STRING")]
    public class CONCAT__
    {
        public static void __Process(ref IecStringEx CONCAT, [VAR_INPUT("STRING", true)] [NameVisible(false)] ref IecStringEx IN1, [VAR_INPUT("STRING", true)] [NameVisible(false)] ref IecStringEx IN2)
        {
            Concat(ref CONCAT, ref IN1, ref IN2);
        }

        public static bool __Process_ENO(ref IecStringEx CONCAT, [VAR_INPUT("STRING", true)] [NameVisible(false)] ref IecStringEx IN1, [VAR_INPUT("STRING", true)] [NameVisible(false)] ref IecStringEx IN2)
        {
            return Concat(ref CONCAT, ref IN1, ref IN2);
        }

        /// <summary>
        /// Works on the raw byte buffers returned by GetIecString and uses the currentLength
        /// fields, not the terminator, for the lengths. Example: IN1 "AB" and IN2 "CDE" with
        /// maximumLength 5 give "ABCDE" and currentLength 5. With maximumLength 4 it returns false
        /// and CONCAT stays untouched.
        /// </summary>
        private unsafe static bool Concat(ref IecStringEx CONCAT, ref IecStringEx IN1, ref IecStringEx IN2)
        {
            byte* In1 = IN1.GetIecString();
            byte* In2 = IN2.GetIecString();
            byte* Concat = CONCAT.GetIecString();
            short i;
            short in1len = IN1.currentLength;
            short in2len = IN2.currentLength;
            // The sum is computed as int, so two large short lengths cannot wrap before the
            // comparison.
            if (CONCAT.maximumLength < in1len + in2len)
            {
                return false;
            }

            // The zero byte lands at the index equal to the new length, which can equal
            // maximumLength when the result exactly fills the string.
            Concat[in1len + in2len] = 0;

            // IN2 goes only into positions in1len and above, so the first in1len bytes are not
            // touched until IN1 is copied below.
            for (i = (short)(in2len - 1); i >= 0; i--)
            {
                Concat[in1len + i] = In2[i];
            }

            for (i = (short)(in1len - 1); i >= 0; i--)
            {
                Concat[i] = In1[i];
            }

            // The length is set only after both copies, so it never covers bytes that have not
            // been written yet.
            CONCAT.currentLength = (short)(in1len + in2len);
            return true;
        }
    }
}
