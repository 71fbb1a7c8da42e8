using System.Numerics;

namespace PILOT_61131
{
    /// <summary>
    /// Mittels ODER-Verknüpfung alle Bits vom gleichen Typ verknüpfen.
    /// Erweiterbar von 2 auf N Eingänge.
    /// Das Ergebnis vom Typ BYTE liefert das bitweise ODER von zwei BYTE-/ gleichlangen INT-/WORD-/DINT-/REAL-Variablen.
    /// 
    /// Syntax:
    /// OR(N)
    /// </summary>
    [Pilot.Iec61131.FUNCTION("ANY_BIT", IsInline = true)]
    [Pilot.Iec61131.Extensible(true)]
    public static class OR
    {
        /// <summary>
        /// The body is empty, so the combined value comes from whatever handles this function
        /// through the FUNCTION and Extensible attributes; IN1 and IN2 are the first two of N
        /// inputs.
        /// </summary>
        public static void __Process(ref Pilot.Iec61131.Any OR, [Pilot.Iec61131.NameVisible(false)][Pilot.Iec61131.VAR_INPUT("ANY_BIT", true)] ref Pilot.Iec61131.Any IN1, [Pilot.Iec61131.NameVisible(false)][Pilot.Iec61131.VAR_INPUT("ANY_BIT", true)] ref Pilot.Iec61131.Any IN2)
        {
        }
    }
}
