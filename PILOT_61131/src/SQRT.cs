/*
 * Computes the square root for LREAL and REAL. The __Process_ENO overloads reject a negative input
 * before calling Math.Sqrt by storing NaN and returning false. Otherwise they return true when
 * both input and root are finite.
 */
using System;
using System.Numerics;

namespace PILOT_61131
{
    /// <summary>
    /// Liefert die Quadratwurzel zufeinem Wert vom Typ „LREAL“.
    /// In 145 und 150, ENO=1, falls (IN >= 0) ist
    /// 
    /// Syntax:
    /// SQRT
    /// </summary>
    [Pilot.Iec61131.FUNCTION("ANY_REAL", IsInline = true)]
    public static class SQRT
    {
        public static double __Process([Pilot.Iec61131.VAR_INPUT("LREAL", true)][Pilot.Iec61131.NameVisible(false)] double IN1)
        {
            // A negative input yields NaN here; only the ENO overloads test the sign.
            return Math.Sqrt(IN1);
        }

        public static float __Process([Pilot.Iec61131.VAR_INPUT("REAL", true)][Pilot.Iec61131.NameVisible(false)] float IN1)
        {
            return (float)Math.Sqrt(IN1);
        }

        public static void __Process(ref Pilot.Iec61131.Any SQRT, [Pilot.Iec61131.VAR_INPUT("ANY_REAL", true)][Pilot.Iec61131.NameVisible(false)] ref Pilot.Iec61131.Any IN1)
        {
        }

        public static bool __Process_ENO(out double SQRT, [Pilot.Iec61131.VAR_INPUT("LREAL", true)][Pilot.Iec61131.NameVisible(false)] double IN1)
        {
            // NaN compares false with 0, so a NaN input skips this branch. It is rejected by the
            // finiteness test after the root is taken.
            if (IN1 < 0)
            {
                SQRT = double.NaN;
                return false;
            }
            SQRT = Math.Sqrt(IN1);
            // An input of 16 gives 4 and true. Positive infinity gives an infinite root and
            // returns false.
            return !(double.IsNaN(IN1) || double.IsInfinity(IN1)) && !(double.IsNaN(SQRT) || double.IsInfinity(SQRT));
        }

        public static bool __Process_ENO(out float SQRT, [Pilot.Iec61131.VAR_INPUT("REAL", true)][Pilot.Iec61131.NameVisible(false)] float IN1)
        {
            if (IN1 < 0)
            {
                // The output must be assigned on every path, so the rejected case stores float.NaN
                // before returning.
                SQRT = float.NaN;
                return false;
            }
            SQRT = (float)Math.Sqrt(IN1);
            // The root of a finite float is never larger than the input beyond 1, so the narrowing
            // cast cannot overflow.
            return !(float.IsNaN(IN1) || float.IsInfinity(IN1)) && !(float.IsNaN(SQRT) || float.IsInfinity(SQRT));

        }
    }
}
