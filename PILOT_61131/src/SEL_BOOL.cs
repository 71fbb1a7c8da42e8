/*
 * Returns IN0 when G is false and IN1 when G is true, for BOOL values; marked Obsolete in favour
 * of SEL.
 */
using Pilot.Iec61131;
using System;
using System.Collections.Immutable;
using System.Runtime.CompilerServices;
namespace PILOT_61131
{
    [FUNCTION(hasEn: false, Pin: "BOOL")]
    [Obsolete("Please use SEL instead.")]
    public class SEL_BOOL
    {
        public static bool __Process([VAR_INPUT("BOOL")] bool G, [VAR_INPUT("BOOL")] bool IN0, [VAR_INPUT("BOOL")] bool IN1)
        {
            if (!G)
            {
                return IN0;
            }
            return IN1;
        }
    }
}
