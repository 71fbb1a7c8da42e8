/*
 * Computes e raised to the input for LREAL and REAL. The plain overloads only return the value,
 * while the __Process_ENO overloads also write it to EXP and return true only when both input and
 * result are finite.
 */
using System;
using System.Numerics;

namespace PILOT_61131
{
    /// <summary>
    /// Eine Hochzahlung von IN, also EXP(IN) = eIN liefert ein Ergebnis des Typs „LREAL“.
    /// Das Ergebnis von EXP ist immer größer Null.
    /// 
    /// Syntax:
    /// EXP
    /// </summary>
    [Pilot.Iec61131.FUNCTION("ANY_REAL", IsInline = true)]
    public static class EXP
    {
        public static double __Process([Pilot.Iec61131.NameVisible(false)][Pilot.Iec61131.VAR_INPUT("LREAL", true)] double IN1)
        {
            return Math.Exp(IN1);
        }

        public static float __Process([Pilot.Iec61131.VAR_INPUT("REAL", true)][Pilot.Iec61131.NameVisible(false)] float IN1)
        {
            // The exponent is computed in double and then narrowed, so results beyond the float
            // range become infinity; an input of 89 gives about 4.5e38, above float.MaxValue.
            return (float)Math.Exp(IN1);
        }

        public static void __Process(ref Pilot.Iec61131.Any EXP, [Pilot.Iec61131.NameVisible(false)][Pilot.Iec61131.VAR_INPUT("ANY_REAL", true)] ref Pilot.Iec61131.Any IN1)
        {
        }

        public static bool __Process_ENO(out double EXP, [Pilot.Iec61131.VAR_INPUT("LREAL", true)][Pilot.Iec61131.NameVisible(false)] double IN1)
        {
            EXP = Math.Exp(IN1);
            // Overflow fails, since an input of 710 gives infinity. An infinite input also fails,
            // even though Exp of negative infinity is a finite 0.
            return !(double.IsNaN(EXP) || double.IsInfinity(EXP)) && !(double.IsNaN(IN1) || double.IsInfinity(IN1));

        }

        public static bool __Process_ENO(out float EXP, [Pilot.Iec61131.VAR_INPUT("REAL", true)][Pilot.Iec61131.NameVisible(false)] float IN1)
        {
            EXP = (float)Math.Exp(IN1);
            // Same rule at float range; 89 passes the input test but fails because the narrowed
            // result is infinity.
            return !(float.IsNaN(EXP) || float.IsInfinity(EXP)) && !(float.IsNaN(IN1) || float.IsInfinity(IN1));

        }
    }
}
