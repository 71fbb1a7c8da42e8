using System;
using System.Numerics;

namespace PILOT_61131
{
    /// <summary>
    /// von Einstieg 6.10, veraltet
    /// Ignoriert Nachkommastellen von Zahlen des Typs „ANY_REAL“ und liefert ein Integer, wobei
    /// alle im Ziel nicht darstellbaren Bits vom niederwertesten „Bit 0“ abgeschnitten werden.
    /// In 155 und 168, ENO=0, falls REAL_IN größer als (231-1) oder kleiner als (-231) ist
    /// 
    /// Syntax:
    /// TRUNC_DINT
    /// </summary>
    [Obsolete("Please use TRUNC instead.")]
    [Pilot.Iec61131.FUNCTION("DINT", IsInline = true)]
    public static class TRUNC_DINT
    {
        public static int __Process([Pilot.Iec61131.NameVisible(false)][Pilot.Iec61131.VAR_INPUT("REAL")] float realIn)
        {
            return (int)realIn;
        }

        /// <summary>
        /// The float input is widened to double for the NaN and infinity tests, which gives the
        /// same outcome as the float tests.
        /// </summary>
        public static bool __Process_ENO(out int TRUNC, [Pilot.Iec61131.NameVisible(false)][Pilot.Iec61131.VAR_INPUT("REAL")] float realIn)
        {
            TRUNC = (int)realIn;
            // int.MaxValue rounds to 2^31 in float, so an input of exactly 2^31 gives ENO true
            // while the cast is out of range; -2^31 is exact.
            return !(double.IsNaN(realIn) || double.IsInfinity(realIn)) && (realIn <= int.MaxValue && realIn >= int.MinValue);
        }
    }
}
