using System;
using System.Numerics;

namespace PILOT_61131
{
    /// <summary>
    /// von Einstieg 6.10, veraltet
    /// Ignoriert Nachkommastellen von Zahlen des Typs „ANY_REAL“ und liefert ein Integer, wobei
    /// alle im Ziel nicht darstellbaren Bits vom niederwertesten „Bit 0“ abgeschnitten werden.
    /// In 155 und 168, ENO=0, falls REAL_IN größer als (263-1) oder kleiner als (-263) ist
    /// 
    /// Syntax:
    /// TRUNC_LINT
    /// </summary>
    [Obsolete("Please use TRUNC instead.")]
    [Pilot.Iec61131.FUNCTION("LINT", IsInline = true)]
    public static class TRUNC_LINT
    {
        public static long __Process([Pilot.Iec61131.VAR_INPUT("REAL")][Pilot.Iec61131.NameVisible(false)] float realIn)
        {
            return (long)realIn;
        }

        /// <summary>
        /// The long bounds are rounded to plus and minus 2^63 in float, so the upper check accepts
        /// 2^63, which the cast cannot represent.
        /// </summary>
        public static bool __Process_ENO(out long TRUNC, [Pilot.Iec61131.VAR_INPUT("REAL")][Pilot.Iec61131.NameVisible(false)] float realIn)
        {
            TRUNC = (long)realIn;
            // NaN compares false against both bounds, but the explicit test still documents that
            // case and also rejects the infinities.
            return !(float.IsNaN(realIn) || float.IsInfinity(realIn)) && realIn <= long.MaxValue && realIn >= long.MinValue;
        }
    }
}
