/*
 * Computes the natural logarithm for LREAL and REAL. The __Process_ENO overloads write the
 * logarithm to LN and return true only when input and result are finite and the input is positive.
 */
using System;
using System.Numerics;

namespace PILOT_61131
{
    /// <summary>
    /// Liefert den Logarithmus zur Basis e (natürlicher Logarithmus) vom Typ ANY_REAL.
    /// als ob IN1 /> 0 ist
    /// 
    /// Syntax:
    /// LN 
    /// </summary>
    [Pilot.Iec61131.FUNCTION("ANY_REAL", IsInline = true)]
    public static class LN
    {
        public static double __Process([Pilot.Iec61131.VAR_INPUT("LREAL", true)][Pilot.Iec61131.NameVisible(false)] double IN1)
        {
            // Math.Log gives NaN for negative input and negative infinity for 0, and this overload
            // returns them without any signal.
            return Math.Log(IN1);
        }

        public static float __Process([Pilot.Iec61131.NameVisible(false)][Pilot.Iec61131.VAR_INPUT("REAL", true)] float IN1)
        {
            return (float)Math.Log(IN1);
        }

        public static void __Process(ref Pilot.Iec61131.Any LN, [Pilot.Iec61131.VAR_INPUT("ANY_REAL", true)][Pilot.Iec61131.NameVisible(false)] ref Pilot.Iec61131.Any IN1)
        {
        }

        public static bool __Process_ENO(out double LN, [Pilot.Iec61131.VAR_INPUT("LREAL", true)][Pilot.Iec61131.NameVisible(false)] double IN1)
        {
            LN = Math.Log(IN1);
            // An input of 0 yields negative infinity and a negative input yields NaN, so both fail
            // the finiteness tests. IN1 > 0 states the domain rule directly.
            return !(double.IsNaN(LN) || double.IsInfinity(LN)) &&
                !(double.IsNaN(IN1) || double.IsInfinity(IN1)) && IN1 > 0;

        }

        public static bool __Process_ENO(out float LN, [Pilot.Iec61131.NameVisible(false)][Pilot.Iec61131.VAR_INPUT("REAL", true)] float IN1)
        {
            LN = (float)Math.Log(IN1);
            // The narrowing cannot overflow, since ln of any finite float is below about 89.
            return !(float.IsNaN(IN1) || float.IsInfinity(IN1)) && !(float.IsNaN(LN) || float.IsInfinity(LN)) && IN1 > 0;
        }
    }
}
