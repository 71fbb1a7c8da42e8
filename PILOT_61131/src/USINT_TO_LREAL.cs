/*
 * Widens a USINT to LREAL. Every value from 0 to 255 is exact in double, so __Process_ENO always
 * returns true.
 */
using Pilot.Iec61131;

namespace PILOT_61131
{
  [FUNCTION("LREAL", IsInline = true)]
  public static class USINT_TO_LREAL
  {
    public static double __Process([VAR_INPUT("USINT"), NameVisible(false)] byte IN)
    {
      return IN;
    }

    public static bool __Process_ENO(out double OUT, [VAR_INPUT("USINT"), NameVisible(false)] byte IN)
    {
      OUT = IN;
      return true;
    }
  }
}
