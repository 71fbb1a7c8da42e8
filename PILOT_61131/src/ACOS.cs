/*
 * Computes the arc cosine of a 64-bit or 32-bit real with System.Math.Acos. The float overload
 * widens to double and narrows the result back. The __Process_ENO overloads always write the
 * result, and their returned flag is false when the input is infinite, NaN or outside [-1, 1].
 */
namespace PILOT_61131
{
  [Pilot.Iec61131.FUNCTION("ANY_REAL",IsInline=true)]
  public static class ACOS
  {
    public static double __Process([Pilot.Iec61131.NameVisible(false)][Pilot.Iec61131.VAR_INPUT("LREAL",true)] double IN1) => global::System.Math.Acos(IN1);
    public static float __Process([Pilot.Iec61131.NameVisible(false)][Pilot.Iec61131.VAR_INPUT("REAL",true)] float IN1) => (float)global::System.Math.Acos(IN1);
    public static void __Process(ref global::Pilot.Iec61131.Any ACOS, [Pilot.Iec61131.NameVisible(false)][Pilot.Iec61131.VAR_INPUT("ANY_REAL",true)] ref global::Pilot.Iec61131.Any IN1)
    {
    }
    public static unsafe bool __Process_ENO(out double ACOS, [Pilot.Iec61131.NameVisible(false)][Pilot.Iec61131.VAR_INPUT("LREAL",true)] double IN1)
    {
      ACOS = global::System.Math.Acos(IN1);
      // Reads the raw IEEE 754 bits of the input. The three constants are +infinity, -infinity and
      // the negative quiet NaN pattern.
      var l1 = *(ulong*)&IN1;
      // Any NaN or infinity also fails the range comparisons, so an input of 1.5 gives false while
      // 1.0 gives true.
      return ((((((l1 != 0x7FF0000000000000ul)) && (l1 != 0xFFF0000000000000ul)) && (l1 != 0xFFF8000000000000ul)) && ((IN1 <= 1.0)) && ((IN1 >= -1.0))));
    }
    public static unsafe bool __Process_ENO(out float ACOS, [Pilot.Iec61131.NameVisible(false)][Pilot.Iec61131.VAR_INPUT("REAL",true)] float IN1)
    {
      ACOS = (float)global::System.Math.Acos(IN1);
      var l1 = *(uint*)&IN1;
      // Masking off the sign bit lets one compare reject both infinities. 0xFFC00000 is the float
      // negative quiet NaN.
      return ((((((l1 & 0x7FFFFFFF) != 0x7F800000)) && (l1 != 0xFFC00000)) && ((IN1 <= 1.0)) && ((IN1 >= -1.0))));
    }
  }
}
