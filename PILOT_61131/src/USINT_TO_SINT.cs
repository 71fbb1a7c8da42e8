/*
 * Reinterprets a USINT as SINT. __Process casts without a check, while __Process_ENO also reports
 * whether the value fit.
 */
using Pilot.Iec61131;

namespace PILOT_61131
{
  [FUNCTION("SINT", IsInline = true)]
  public static class USINT_TO_SINT
  {
    public static sbyte __Process([VAR_INPUT("USINT"), NameVisible(false)] byte IN)
    {
      return (sbyte)IN;
    }

    public static bool __Process_ENO(out sbyte OUT, [VAR_INPUT("USINT"), NameVisible(false)] byte IN)
    {
      OUT = (sbyte)IN;
      // Values above 127 wrap, so 200 becomes -56 and this returns false.
      return IN <= 127;
    }
  }
}
