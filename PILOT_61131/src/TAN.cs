/*
 * Computes the tangent of a 64-bit or 32-bit real angle in radians with System.Math.Tan. Unlike
 * the other trigonometric entries here, __Process_ENO screens both the result and the input. The
 * flag is false if either is an infinity or the negative quiet NaN pattern, and the result is
 * written either way.
 */
namespace PILOT_61131
{
  [Pilot.Iec61131.FUNCTION("ANY_REAL",IsInline=true)]
  public static class TAN
  {
    public static double __Process([Pilot.Iec61131.NameVisible(false)][Pilot.Iec61131.VAR_INPUT("LREAL",true)] double IN1) => global::System.Math.Tan(IN1);
    public static float __Process([Pilot.Iec61131.NameVisible(false)][Pilot.Iec61131.VAR_INPUT("REAL",true)] float IN1) => (float)global::System.Math.Tan(IN1);
    public static void __Process(ref global::Pilot.Iec61131.Any TAN, [Pilot.Iec61131.NameVisible(false)][Pilot.Iec61131.VAR_INPUT("ANY_REAL",true)] ref global::Pilot.Iec61131.Any IN1)
    {
    }
    public static unsafe bool __Process_ENO(out double TAN, [Pilot.Iec61131.NameVisible(false)][Pilot.Iec61131.VAR_INPUT("LREAL",true)] double IN1)
    {
      TAN = global::System.Math.Tan(IN1);
      // The result is copied to a local so its address can be taken for the bit test.
      var l2 = TAN;
      var l1 = *(ulong*)&IN1;
      var l3 = *(ulong*)&l2;
      // l3 holds the result's bits and l1 holds the input's bits. Both are compared against
      // +infinity, -infinity and the negative quiet NaN.
      return ((((((l3 != 0x7FF0000000000000ul)) && (l3 != 0xFFF0000000000000ul)) && (l3 != 0xFFF8000000000000ul)) && ((((l1 != 0x7FF0000000000000ul)) && (l1 != 0xFFF0000000000000ul)) && (l1 != 0xFFF8000000000000ul))));
    }
    public static unsafe bool __Process_ENO(out float TAN, [Pilot.Iec61131.NameVisible(false)][Pilot.Iec61131.VAR_INPUT("REAL",true)] float IN1)
    {
      TAN = (float)global::System.Math.Tan(IN1);
      var l2 = TAN;
      // In this overload the roles are swapped: l1 holds the result's bits and l3 holds the
      // input's bits.
      var l1 = *(uint*)&l2;
      var l3 = *(uint*)&IN1;
      // Each value passes only if its sign-masked bits are not infinity and it does not equal the
      // negative quiet NaN pattern.
      return ((((((l1 & 0x7FFFFFFF) != 0x7F800000)) && ((l1 != 0xFFC00000))) && ((((l3 & 0x7FFFFFFF) != 0x7F800000)) && (l3 != 0xFFC00000))));
    }
  }
}
