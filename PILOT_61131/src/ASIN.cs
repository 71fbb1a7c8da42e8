/*
 * Computes the arc sine of a 64-bit or 32-bit real with System.Math.Asin, computing in double for
 * both widths. The __Process_ENO overloads always assign the result first. Their flag then reports
 * whether the input was finite, not the listed NaN pattern, and within [-1, 1].
 */
namespace PILOT_61131
{
  [Pilot.Iec61131.FUNCTION("ANY_REAL",IsInline=true)]
  public static class ASIN
  {
    public static double __Process([Pilot.Iec61131.NameVisible(false)][Pilot.Iec61131.VAR_INPUT("LREAL",true)] double IN1) => global::System.Math.Asin(IN1);
    public static float __Process([Pilot.Iec61131.NameVisible(false)][Pilot.Iec61131.VAR_INPUT("REAL",true)] float IN1) => (float)global::System.Math.Asin(IN1);
    public static void __Process(ref global::Pilot.Iec61131.Any ASIN, [Pilot.Iec61131.NameVisible(false)][Pilot.Iec61131.VAR_INPUT("ANY_REAL",true)] ref global::Pilot.Iec61131.Any IN1)
    {
    }
    public static unsafe bool __Process_ENO(out double ASIN, [Pilot.Iec61131.NameVisible(false)][Pilot.Iec61131.VAR_INPUT("LREAL",true)] double IN1)
    {
      ASIN = global::System.Math.Asin(IN1);
      // Reinterprets the double's bytes as an integer so the special values can be matched
      // exactly: +infinity, -infinity and the negative quiet NaN.
      var l1 = *(ulong*)&IN1;
      // Example: -1.2 passes the bit tests but fails IN1 >= -1.0, so the flag is false even though
      // ASIN already holds NaN.
      return ((((((l1 != 0x7FF0000000000000ul)) && (l1 != 0xFFF0000000000000ul)) && (l1 != 0xFFF8000000000000ul)) && ((IN1 <= 1.0)) && ((IN1 >= -1.0))));
    }
    public static unsafe bool __Process_ENO(out float ASIN, [Pilot.Iec61131.NameVisible(false)][Pilot.Iec61131.VAR_INPUT("REAL",true)] float IN1)
    {
      ASIN = (float)global::System.Math.Asin(IN1);
      // The sign-masked compare matches both float infinities, and the second compare matches the
      // negative quiet NaN pattern.
      var l1 = *(uint*)&IN1;
      return ((((((l1 & 0x7FFFFFFF) != 0x7F800000)) && (l1 != 0xFFC00000)) && ((IN1 <= 1.0)) && ((IN1 >= -1.0))));
    }
  }
}
