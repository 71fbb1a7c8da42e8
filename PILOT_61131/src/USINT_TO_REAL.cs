/*
 * Widens a USINT to REAL. Every value from 0 to 255 is exact in float, so __Process_ENO returns
 * true.
 */
using Pilot.Iec61131;

namespace PILOT_61131
{
  [FUNCTION("REAL", IsInline = true)]
  public static class USINT_TO_REAL
  {
    public static float __Process([VAR_INPUT("USINT"), NameVisible(false)] byte IN)
    {
      return IN;
    }
    public static bool __Process_ENO(out float OUT, [VAR_INPUT("USINT"), NameVisible(false)] byte IN)
    {
      OUT = IN;
      return true;
    }

    /// <summary>
    /// This overload takes a ushort input and is chosen when the argument is typed ushort. Every
    /// value up to 65535 is still exact in float.
    /// </summary>
    public static bool __Process_ENO(out float OUT, [VAR_INPUT("USINT"), NameVisible(false)] ushort IN)
    {
      OUT = IN;
      return true;
    }
  }
}
