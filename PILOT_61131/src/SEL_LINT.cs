/*
 * Returns IN0 when G is false and IN1 when G is true, for LINT values; marked Obsolete in favour
 * of SEL.
 */
using Pilot.Iec61131;
using System;
using System.Collections.Immutable;
using System.Runtime.CompilerServices;
namespace PILOT_61131
{
    [FUNCTION(hasEn: false, Pin: "LINT")]
    [Obsolete("Please use SEL instead.")]
    public class SEL_LINT
    {
        public static long __Process([VAR_INPUT("BOOL")] bool G, [VAR_INPUT("LINT")] long IN0, [VAR_INPUT("LINT")] long IN1)
        {
            if (!G)
            {
                return IN0;
            }
            return IN1;
        }
    }
}
