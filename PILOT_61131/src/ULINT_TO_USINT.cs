/*
 * Converts a ULINT to USINT. __Process truncates without a check, while __Process_ENO also reports
 * whether the value fit.
 */
using Pilot.Iec61131;

namespace PILOT_61131
{
  [FUNCTION("USINT", IsInline = true)]
  public static class ULINT_TO_USINT
  {
    public static byte __Process([VAR_INPUT("ULINT"), NameVisible(false)] ulong IN)
    {
      return (byte)IN;
    }

    public static bool __Process_ENO(out byte OUT, [VAR_INPUT("ULINT"), NameVisible(false)] ulong IN)
    {
      OUT = (byte)IN;
      // Only the low byte survives the cast, so 256 becomes 0 and this returns false.
      return IN <= 255;
    }
  }
}
