/*
 * Widens a WORD to REAL. Every value from 0 to 65535 is exact in float, so __Process_ENO always
 * returns true.
 */
using Pilot.Iec61131;

namespace PILOT_61131
{
  [FUNCTION("REAL", IsInline = true)]
  public static class WORD_TO_REAL
  {
    public static float __Process([VAR_INPUT("WORD"), NameVisible(false)] ushort IN)
    {
      return IN;
    }

    public static bool __Process_ENO(out float OUT, [VAR_INPUT("WORD"), NameVisible(false)] ushort IN)
    {
      OUT = IN;
      return true;
    }
  }
}
