/*
 * Computes the arc tangent of a 64-bit or 32-bit real with System.Math.Atan, using double
 * arithmetic for both widths. Every finite input is in the domain, so the __Process_ENO overloads
 * only screen the input's bit pattern. They return false for either infinity or one NaN pattern,
 * after the result has already been written.
 */
namespace PILOT_61131
{
  [Pilot.Iec61131.FUNCTION("ANY_REAL",IsInline=true)]
  public static class ATAN
  {
    public static double __Process([Pilot.Iec61131.NameVisible(false)][Pilot.Iec61131.VAR_INPUT("LREAL",true)] double IN1) => global::System.Math.Atan(IN1);
    public static float __Process([Pilot.Iec61131.NameVisible(false)][Pilot.Iec61131.VAR_INPUT("REAL",true)] float IN1) => (float)global::System.Math.Atan(IN1);
    public static void __Process(ref global::Pilot.Iec61131.Any ATAN, [Pilot.Iec61131.NameVisible(false)][Pilot.Iec61131.VAR_INPUT("ANY_REAL",true)] ref global::Pilot.Iec61131.Any IN1)
    {
    }
    public static unsafe bool __Process_ENO(out double ATAN, [Pilot.Iec61131.NameVisible(false)][Pilot.Iec61131.VAR_INPUT("LREAL",true)] double IN1)
    {
      ATAN = global::System.Math.Atan(IN1);
      // These are the input's IEEE 754 bits. The constants are +infinity, -infinity and the
      // negative quiet NaN.
      var l1 = *(ulong*)&IN1;
      return ((((l1 != 0x7FF0000000000000ul)) && (l1 != 0xFFF0000000000000ul)) && (l1 != 0xFFF8000000000000ul));
    }
    public static unsafe bool __Process_ENO(out float ATAN, [Pilot.Iec61131.NameVisible(false)][Pilot.Iec61131.VAR_INPUT("REAL",true)] float IN1)
    {
      ATAN = (float)global::System.Math.Atan(IN1);
      var l1 = *(uint*)&IN1;
      // Clearing the sign bit catches +infinity and -infinity with one compare. 0xFFC00000 is the
      // negative quiet NaN for floats.
      return (((((l1 & 0x7FFFFFFF) != 0x7F800000)) && (l1 != 0xFFC00000)));
    }
  }
}
