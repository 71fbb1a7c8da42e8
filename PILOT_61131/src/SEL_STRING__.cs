/*
 * Selects IN0 when G is false or IN1 when G is true and copies that string into SEL_STRING through
 * IecStringEx.Copy. Both entry points share the private Sel routine. __Process discards its error
 * codes, while __Process_ENO turns a zero errorID into ENO true. When the chosen string is longer
 * than SEL_STRING's maximum length, no copy happens and the output keeps its old value.
 */
using Pilot.Iec61131;
using System;
using System.Collections.Immutable;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace PILOT_61131
{
    [FUNCTION(Pin: "STRING")]
    [Obsolete("Please use SEL instead.")]
    public class SEL_STRING__
    {
        public static void __Process(ref IecStringEx SEL_STRING, [VAR_INPUT("BOOL")] bool G, [VAR_INPUT("STRING", true)] ref IecStringEx IN0, [VAR_INPUT("STRING", true)] ref IecStringEx IN1)
        {
            // Both error outputs are discarded, so a string that does not fit leaves SEL_STRING
            // unchanged without any signal to the caller.
            Sel(ref SEL_STRING, G, ref IN0, ref IN1, out ushort _, out ushort _);
        }

        public static bool __Process_ENO(ref IecStringEx SEL_STRING, [VAR_INPUT("BOOL")] bool G, [VAR_INPUT("STRING", true)] ref IecStringEx IN0, [VAR_INPUT("STRING", true)] ref IecStringEx IN1)
        {
            Sel(ref SEL_STRING, G, ref IN0, ref IN1, out ushort errorId, out ushort _);

            // Only errorID decides ENO; errorQ is computed but dropped here too.
            return errorId == 0;
        }

        /// <summary>
        /// Both error outputs start at 0 and are set only on the too-long path. A selected string
        /// whose currentLength equals maximumLength still fits.
        /// </summary>
        private static void Sel(ref IecStringEx SEL_STRING, bool G, ref IecStringEx IN0, ref IecStringEx IN1, out ushort errorID, out ushort errorQ)
        {
            errorID = 0;
            errorQ = 0;

            if (G)
            {
                // The length check happens before the copy, so Copy is called only when the source
                // fits. Example: maximumLength 10 with an IN1 of length 12 sets errorID to 18 and
                // leaves SEL_STRING untouched.
                if (IN1.currentLength <= SEL_STRING.maximumLength)
                {
                    IecStringEx.Copy(ref IN1, ref SEL_STRING);
                }
                else
                {
                    // Both branches use the same pair of codes, so the codes do not show which
                    // input was too long.
                    errorID = 18;
                    errorQ = 32768;
                }
            }
            else
            {
                if (IN0.currentLength <= SEL_STRING.maximumLength)
                {
                    IecStringEx.Copy(ref IN0, ref SEL_STRING);
                }
                else
                {
                    errorID = 18;
                    errorQ = 32768;
                }
            }
        }
    }
}
