/*
 * Converts a ULINT to SINT. __Process truncates without a check, while __Process_ENO also reports
 * whether the value fit.
 */
using Pilot.Iec61131;

namespace PILOT_61131
{
  [FUNCTION("SINT", IsInline = true)]
  public static class ULINT_TO_SINT
  {
    public static sbyte __Process([VAR_INPUT("ULINT"), NameVisible(false)] ulong IN)
    {
      return (sbyte)IN;
    }

    public static bool __Process_ENO(out sbyte OUT, [VAR_INPUT("ULINT"), NameVisible(false)] ulong IN)
    {
      OUT = (sbyte)IN;
      // The default unchecked cast keeps the low byte, so 200 becomes -56 and this returns false.
      return IN <= 127;
    }
  }
}
