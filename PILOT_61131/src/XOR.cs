using System.Numerics;

namespace PILOT_61131
{
    /// <summary>
    /// Mittels Entweder-Oder-Verknüpfung alle Bits vom gleichen Typ verknüpfen.
    /// Erweiterbar von 2 auf N Eingänge.
    /// Das Ergebnis vom Typ BYTE liefert das bitweise XOR von 2 BYTE-/gleichlangen INT-/WORD-/DINT-/REAL-Variablen.
    /// 
    /// Syntax:
    /// XOR(N)
    /// </summary>
    [Pilot.Iec61131.FUNCTION("ANY_BIT", IsInline = true)]
    [Pilot.Iec61131.Extensible(true)]
    public static class XOR
    {
        /// <summary>
        /// The body is empty; as with OR, the extensible bitwise combination of N inputs is handled
        /// through the attributes.
        /// </summary>
        public static void __Process(ref Pilot.Iec61131.Any XOR, [Pilot.Iec61131.VAR_INPUT("ANY_BIT", true)][Pilot.Iec61131.NameVisible(false)] ref Pilot.Iec61131.Any IN1, [Pilot.Iec61131.VAR_INPUT("ANY_BIT", true)][Pilot.Iec61131.NameVisible(false)] ref Pilot.Iec61131.Any IN2)
        {
        }
    }
}
