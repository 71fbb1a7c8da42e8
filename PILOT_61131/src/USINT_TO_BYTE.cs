/*
 * Passes a USINT through unchanged as BYTE, since both are one unsigned byte, so __Process_ENO
 * always succeeds.
 */
using Pilot.Iec61131;

namespace PILOT_61131
{
  [FUNCTION("BYTE", IsInline = true)]
  public static class USINT_TO_BYTE
  {
    public static byte __Process([VAR_INPUT("USINT"), NameVisible(false)] byte IN)
    {
      return IN;
    }

    public static bool __Process_ENO(out byte OUT, [VAR_INPUT("USINT"), NameVisible(false)] byte IN)
    {
      OUT = IN;
      return true;
    }
  }
}
