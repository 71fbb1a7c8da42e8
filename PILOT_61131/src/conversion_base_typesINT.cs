/*
 * Converts to INT from BOOL and from BYTE. BOOL maps TRUE to 1 and FALSE to 0, and BYTE widens
 * unchanged, so 255 stays 255. Each ENO form writes the same value to OUT and always returns true.
 */
using Pilot.Iec61131;

namespace PILOT_61131 {
  [FUNCTION("INT", IsInline = true)]
  public static class BOOL_TO_INT {
    public static short __Process([VAR_INPUT("BOOL"), NameVisible(false)] bool IN) 
      => (IN) ? (short) 1 : (short) 0;

    public static bool __Process_ENO(out short OUT, [VAR_INPUT("BOOL"), NameVisible(false)] bool IN) {
      OUT = IN ? (short) 1 : (short) 0;
      return true;
    }
  }

  [FUNCTION("INT", IsInline = true)]
  public static class BYTE_TO_INT {
    /// <summary>
    /// The implicit byte-to-short widening keeps every BYTE value positive, since 255 is below
    /// 32767.
    /// </summary>
    public static short __Process([VAR_INPUT("BYTE"), NameVisible(false)] byte IN) 
      => IN;

    public static bool __Process_ENO(out short OUT, [VAR_INPUT("BYTE"), NameVisible(false)] byte IN) {
      OUT = IN;
      return true;
    }
  }
}
