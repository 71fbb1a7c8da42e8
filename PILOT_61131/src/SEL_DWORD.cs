/*
 * Returns IN0 when G is false and IN1 when G is true, for DWORD values; marked Obsolete in favour
 * of SEL.
 */
using Pilot.Iec61131;
using System;
using System.Collections.Immutable;
using System.Runtime.CompilerServices;
namespace PILOT_61131
{
    [FUNCTION(hasEn: false, Pin: "DWORD")]
    [Obsolete("Please use SEL instead.")]
    public class SEL_DWORD
    {
        public static uint __Process([VAR_INPUT("BOOL")] bool G, [VAR_INPUT("DWORD")] uint IN0, [VAR_INPUT("DWORD")] uint IN1)
        {
            if (!G)
            {
                return IN0;
            }
            return IN1;
        }
    }
}
