/*
 * Widens a WORD to UDINT. Every value from 0 to 65535 fits, so __Process_ENO always returns true.
 */
using Pilot.Iec61131;

namespace PILOT_61131
{
  [FUNCTION("UDINT", IsInline = true)]
  public static class WORD_TO_UDINT
  {
    public static uint __Process([VAR_INPUT("WORD"), NameVisible(false)] ushort IN)
    {
      return IN;
    }

    public static bool __Process_ENO(out uint OUT, [VAR_INPUT("WORD"), NameVisible(false)] ushort IN)
    {
      OUT = IN;
      return true;
    }
  }
}
