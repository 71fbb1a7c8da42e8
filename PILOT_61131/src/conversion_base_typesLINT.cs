/*
 * Converts to LINT from BOOL and from BYTE. BOOL maps TRUE to 1 and FALSE to 0, and BYTE widens
 * unchanged, so 128 stays 128. Each ENO form writes the same value to OUT and always returns true.
 */
using Pilot.Iec61131;

namespace PILOT_61131 {
  [FUNCTION("LINT", IsInline = true)]
  public static class BOOL_TO_LINT {
    public static long __Process([VAR_INPUT("BOOL"), NameVisible(false)] bool IN) 
      => (IN) ? 1L : 0L;

    public static bool __Process_ENO(out long OUT, [VAR_INPUT("BOOL"), NameVisible(false)] bool IN) {
      OUT = (IN) ? 1L : 0L;
      return true;
    }
  }

  [FUNCTION("LINT", IsInline = true)]
  public static class BYTE_TO_LINT 
  {
    /// <summary>
    /// The implicit byte-to-long widening keeps the value within 0..255 and never produces a
    /// negative result.
    /// </summary>
    public static long __Process([VAR_INPUT("BYTE"), NameVisible(false)] byte IN) => IN;

    public static bool __Process_ENO(out long OUT, [VAR_INPUT("BYTE"), NameVisible(false)] byte IN) {
      OUT = IN;
      return true;
    }
  }
}
