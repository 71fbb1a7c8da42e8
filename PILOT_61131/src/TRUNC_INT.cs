using System;
using System.Numerics;

namespace PILOT_61131
{
    /// <summary>
    /// von Einstieg 6.10, veraltet
    /// Ignoriert Nachkommastellen von Zahlen des Typs „ANY_REAL“ und liefert ein Integer, wobei
    /// alle im Ziel nicht darstellbaren Bits vom niederwertesten „Bit 0“ abgeschnitten werden.
    /// In 155 und 168, ENO=0, falls REAL_IN größer als (215-1) oder kleiner als (-215) ist
    /// 
    /// Syntax:
    /// TRUNC_INT
    /// </summary>
    [Obsolete("Please use TRUNC instead.")]
    [Pilot.Iec61131.FUNCTION("INT", IsInline = true)]
    public static class TRUNC_INT
    {
        public static short __Process([Pilot.Iec61131.VAR_INPUT("REAL")][Pilot.Iec61131.NameVisible(false)] float realIn)
        {
            return (short)realIn;
        }

        /// <summary>
        /// A short fits a float exactly, so both bounds are exact. The fraction is dropped toward
        /// zero, so 32767.9 gives 32767 with ENO true.
        /// </summary>
        public static bool __Process_ENO(out short TRUNC, [Pilot.Iec61131.VAR_INPUT("REAL")][Pilot.Iec61131.NameVisible(false)] float realIn)
        {
            TRUNC = (short)realIn;
            // -32768.5 fails the lower bound even though truncating it would give -32768.
            return !(float.IsNaN(realIn) || float.IsInfinity(realIn)) && realIn <= short.MaxValue && realIn >= short.MinValue;
        }
    }
}
