using System;
using System.Numerics;

namespace PILOT_61131
{
    /// <summary>
    /// von Einstieg 6.10, veraltet
    /// Ignoriert Nachkommastellen von Zahlen des Typs „ANY_REAL“ und liefert ein Integer, wobei
    /// alle im Ziel nicht darstellbaren Bits vom niederwertesten „Bit 0“ abgeschnitten werden.
    /// In 155 und 168, ENO=0, falls REAL_IN größer als (27-1) oder kleiner als (-27) ist
    /// 
    /// Syntax:
    /// TRUNC_SINT
    /// </summary>
    [Obsolete("Please use TRUNC instead.")]
    [Pilot.Iec61131.FUNCTION("SINT", IsInline = true)]
    public static class TRUNC_SINT
    {
        public static sbyte __Process([Pilot.Iec61131.NameVisible(false)][Pilot.Iec61131.VAR_INPUT("REAL")] float realIn)
        {
            return (sbyte)realIn;
        }

        /// <summary>
        /// The sbyte bounds -128 and 127 are exact in float. Only the fraction is removed, so
        /// -128.7 fails while -128.0 passes.
        /// </summary>
        public static bool __Process_ENO(out sbyte TRUNC, [Pilot.Iec61131.NameVisible(false)][Pilot.Iec61131.VAR_INPUT("REAL")] float realIn)
        {
            TRUNC = (sbyte)realIn;
            // Values like 127.5 fail the check even though the cast would give 127.
            return !(float.IsNaN(realIn) || float.IsInfinity(realIn)) && realIn <= sbyte.MaxValue && realIn >= sbyte.MinValue;
        }
    }
}
