using System.Numerics;

namespace PILOT_61131
{
    /// <summary>
    /// Subtrahiert zwei Werte vom Typ TIME.
    /// 
    /// Syntax:
    /// SUB_TIME
    /// </summary>
    [Pilot.Iec61131.FUNCTION("TIME", IsInline = true)]
    public static class SUB_TIME
    {
        /// <summary>
        /// TIME is milliseconds in a uint, so IN2 &gt; IN1 wraps, as SUB_T_T does.
        /// </summary>
        public static uint __Process([Pilot.Iec61131.VAR_INPUT("TIME")][Pilot.Iec61131.NameVisible(false)] uint IN1, [Pilot.Iec61131.VAR_INPUT("TIME")][Pilot.Iec61131.NameVisible(false)] uint IN2)
        {
            return IN1 - IN2;
        }
    }
}
