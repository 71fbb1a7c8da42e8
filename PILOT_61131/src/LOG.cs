/*
 * Computes the base-10 logarithm for LREAL and REAL. The __Process_ENO overloads return the value
 * in their out parameter and report true only for a positive, finite input with a finite result.
 */
using System;
using System.Numerics;

namespace PILOT_61131
{
    /// <summary>
    /// Eine Basis-10-Log vom IN-Wert, also LN(IN)/LN(10) = LOG10(IN) liefert ein Ergebnis
    /// des Typs LREAL/REAL.
    /// als ob IN /> 0 ist
    /// 
    /// Syntax:
    /// LOG
    /// </summary>
    [Pilot.Iec61131.FUNCTION("ANY_REAL", IsInline = true)]
    public static class LOG
    {
        public static double __Process([Pilot.Iec61131.NameVisible(false)][Pilot.Iec61131.VAR_INPUT("LREAL", true)] double IN1)
        {
            // An input of 1000 gives 3. Negative input gives NaN and 0 gives negative infinity,
            // both returned unflagged here.
            return Math.Log10(IN1);
        }

        public static float __Process([Pilot.Iec61131.NameVisible(false)][Pilot.Iec61131.VAR_INPUT("REAL", true)] float IN1)
        {
            return (float)Math.Log10(IN1);
        }

        public static void __Process(ref Pilot.Iec61131.Any LOG, [Pilot.Iec61131.NameVisible(false)][Pilot.Iec61131.VAR_INPUT("ANY_REAL", true)] ref Pilot.Iec61131.Any IN1)
        {
        }

        public static bool __Process_ENO(out double LN, [Pilot.Iec61131.VAR_INPUT("LREAL", true)][Pilot.Iec61131.NameVisible(false)] double IN1)
        {
            LN = Math.Log10(IN1);
            // An input of 0 fails through the infinite result, a negative input through NaN, and
            // either is also caught by IN1 > 0.
            return !(double.IsNaN(LN) || double.IsInfinity(LN)) &&
                !(double.IsNaN(IN1) || double.IsInfinity(IN1)) && IN1 > 0;

        }

        public static bool __Process_ENO(out float LN, [Pilot.Iec61131.NameVisible(false)][Pilot.Iec61131.VAR_INPUT("REAL", true)] float IN1)
        {
            LN = (float)Math.Log10(IN1);
            // Narrowing is safe from overflow because log10 of any finite float stays below about
            // 39.
            return !(float.IsNaN(IN1) || float.IsInfinity(IN1)) && !(float.IsNaN(LN) || float.IsInfinity(LN)) && IN1 > 0;
        }
    }
}
