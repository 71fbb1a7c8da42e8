using System;
using System.Numerics;

namespace PILOT_61131
{
    /// <summary>
    /// von Einstieg 6.10
    /// Subtrahiert zwei Werte vom Typ TIME.
    /// In 155 und 168, ENO=0, falls (EN=0) oder (IN1 < IN2) ist.
    /// 
    /// Syntax:
    /// SUB_T_T
    /// </summary>
    [Obsolete("Please use SUB_TIME instead.")]
    [Pilot.Iec61131.FUNCTION("TIME", IsInline = true)]
    public static class SUB_T_T
    {
        /// <summary>
        /// uint subtraction wraps when IN2 &gt; IN1; for example 5 - 10 gives 4294967291.
        /// </summary>
        public static uint __Process([Pilot.Iec61131.VAR_INPUT("TIME", true)][Pilot.Iec61131.NameVisible(false)] uint IN1, [Pilot.Iec61131.VAR_INPUT("TIME", true)][Pilot.Iec61131.NameVisible(false)] uint IN2)
        {
            return IN1 - IN2;
        }

        /// <summary>
        /// The difference is computed in long so that a negative result is seen; ENO is false
        /// exactly when IN1 &lt; IN2, and SUB holds the wrapped value.
        /// </summary>
        public static bool __Process_ENO(out uint SUB, [Pilot.Iec61131.VAR_INPUT("TIME", true)][Pilot.Iec61131.NameVisible(false)] uint IN1, [Pilot.Iec61131.VAR_INPUT("TIME", true)][Pilot.Iec61131.NameVisible(false)] uint IN2)
        {
            long target = (long)IN1 - IN2;
            SUB = (uint)target;
            return target >= 0;
        }
    }
}
