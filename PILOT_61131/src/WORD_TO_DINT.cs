/*
 * Widens a WORD to DINT. Every value from 0 to 65535 fits, so __Process_ENO always returns true.
 */
using Pilot.Iec61131;

namespace PILOT_61131
{
  [FUNCTION("DINT", IsInline = true)]
  public static class WORD_TO_DINT
  {
    public static int __Process([VAR_INPUT("WORD"), NameVisible(false)] ushort IN)
    {
      return IN;
    }

    public static bool __Process_ENO(out int OUT, [VAR_INPUT("WORD"), NameVisible(false)] ushort IN)
    {
      OUT = IN;
      return true;
    }
  }
}
