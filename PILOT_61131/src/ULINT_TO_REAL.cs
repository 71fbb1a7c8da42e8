/*
 * Converts a ULINT to REAL. Both methods cast to float, and __Process_ENO also reports whether the
 * input lies in the range where every integer converts exactly.
 */
using Pilot.Iec61131;

namespace PILOT_61131
{
  [FUNCTION("REAL", IsInline = true)]
  public static class ULINT_TO_REAL
  {
    public static float __Process([VAR_INPUT("ULINT"), NameVisible(false)] ulong IN)
    {
      return (float)IN;
    }

    public static bool __Process_ENO(out float OUT, [VAR_INPUT("ULINT"), NameVisible(false)] ulong IN)
    {
      OUT = (float)IN;
      // Every integer up to 16777216 (2^24) has an exact float. Above that, values can round, for
      // example 16777217 becomes 16777216.
      return IN <= 16777216;
    }
  }
}
