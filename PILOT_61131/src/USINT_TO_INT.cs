/*
 * Widens a USINT to INT. Every value from 0 to 255 fits, so __Process_ENO always returns true.
 */
using Pilot.Iec61131;

namespace PILOT_61131
{
  [FUNCTION("INT", IsInline = true)]
  public static class USINT_TO_INT
  {
    public static short __Process([VAR_INPUT("USINT"), NameVisible(false)] byte IN)
    {
      return IN;
    }

    public static bool __Process_ENO(out short OUT, [VAR_INPUT("USINT"), NameVisible(false)] byte IN)
    {
      OUT = IN;
      return true;
    }
  }
}
