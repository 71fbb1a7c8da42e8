/*
 * Maps a WORD to BOOL. Any nonzero value gives true and zero gives false, so __Process_ENO never
 * reports failure.
 */
using Pilot.Iec61131;

namespace PILOT_61131
{
  [FUNCTION("BOOL", IsInline = true)]
  public static class WORD_TO_BOOL
  {
    public static bool __Process([VAR_INPUT("WORD"), NameVisible(false)] ushort IN)
    {
      return IN != 0;
    }

    public static bool __Process_ENO(out bool OUT, [VAR_INPUT("WORD"), NameVisible(false)] ushort IN)
    {
      OUT = IN != 0;
      return true;
    }
  }
}
