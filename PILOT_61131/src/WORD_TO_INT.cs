/*
 * Reinterprets a WORD as INT. __Process casts without a check, while __Process_ENO also reports
 * whether the value fit.
 */
using Pilot.Iec61131;

namespace PILOT_61131
{
  [FUNCTION("INT", IsInline = true)]
  public static class WORD_TO_INT
  {
    public static short __Process([VAR_INPUT("WORD"), NameVisible(false)] ushort IN)
    {
      return (short)IN;
    }

    public static bool __Process_ENO(out short OUT, [VAR_INPUT("WORD"), NameVisible(false)] ushort IN)
    {
      OUT = (short)IN;
      // Values above 32767 wrap negative, so 40000 becomes -25536 and this returns false.
      return IN <= 32767;
    }
  }
}
