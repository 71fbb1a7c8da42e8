/*
 * Converts a ULINT to UINT. __Process truncates without a check, while __Process_ENO also reports
 * whether the value fit.
 */
using Pilot.Iec61131;

namespace PILOT_61131
{
  [FUNCTION("UINT", IsInline = true)]
  public static class ULINT_TO_UINT
  {
    public static ushort __Process([VAR_INPUT("ULINT"), NameVisible(false)] ulong IN)
    {
      return (ushort)IN;
    }

    public static bool __Process_ENO(out ushort OUT, [VAR_INPUT("ULINT"), NameVisible(false)] ulong IN)
    {
      OUT = (ushort)IN;
      // Only the low 16 bits survive the cast, so 65536 becomes 0 and this returns false.
      return IN <= 65535;
    }
  }
}
