/*
 * Converts a ULINT to UDINT. __Process truncates without a check, while __Process_ENO also reports
 * whether the value fit.
 */
using Pilot.Iec61131;

namespace PILOT_61131
{
  [FUNCTION("UDINT", IsInline = true)]
  public static class ULINT_TO_UDINT
  {
    public static uint __Process([VAR_INPUT("ULINT"), NameVisible(false)] ulong IN)
    {
      return (uint)IN;
    }

    public static bool __Process_ENO(out uint OUT, [VAR_INPUT("ULINT"), NameVisible(false)] ulong IN)
    {
      OUT = (uint)IN;
      // Only the low 32 bits survive the cast, so 4294967296 becomes 0 and this returns false.
      return IN <= 4294967295;
    }
  }
}
