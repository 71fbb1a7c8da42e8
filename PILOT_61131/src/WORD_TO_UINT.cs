/*
 * Passes a WORD through unchanged as UINT, since both are 16-bit unsigned, so __Process_ENO always
 * succeeds.
 */
using Pilot.Iec61131;

namespace PILOT_61131
{
  [FUNCTION("UINT", IsInline = true)]
  public static class WORD_TO_UINT
  {
    public static ushort __Process([VAR_INPUT("WORD"), NameVisible(false)] ushort IN)
    {
      return IN;
    }

    public static bool __Process_ENO(out ushort OUT, [VAR_INPUT("WORD"), NameVisible(false)] ushort IN)
    {
      OUT = IN;
      return true;
    }
  }
}
