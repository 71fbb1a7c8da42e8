/*
 * Narrows a WORD to USINT. __Process keeps the low byte without a check, while __Process_ENO also
 * reports whether the value fit.
 */
using Pilot.Iec61131;

namespace PILOT_61131
{
  [FUNCTION("USINT", IsInline = true)]
  public static class WORD_TO_USINT
  {
    public static byte __Process([VAR_INPUT("WORD"), NameVisible(false)] ushort IN)
    {
      return (byte)IN;
    }

    public static bool __Process_ENO(out byte OUT, [VAR_INPUT("WORD"), NameVisible(false)] ushort IN)
    {
      OUT = (byte)IN;
      // 300 keeps its low byte, becoming 44, and this returns false.
      return IN <= 255;
    }
  }
}
