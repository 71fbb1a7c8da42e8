/*
 * Converts to DWORD from BOOL and from BYTE. BOOL maps TRUE to 1 and FALSE to 0, and BYTE widens
 * unchanged, so 0xFF becomes 255. Each ENO form writes the same value to OUT and always returns
 * true.
 */
using Pilot.Iec61131;

namespace PILOT_61131 {
  [FUNCTION("DWORD", IsInline = true)]
  public static class BOOL_TO_DWORD {
    public static uint __Process([VAR_INPUT("BOOL"), NameVisible(false)] bool IN) 
      => (IN) ? 1U : 0U;

    public static bool __Process_ENO(out uint OUT, [VAR_INPUT("BOOL"), NameVisible(false)] bool IN) {
      OUT = (uint) (IN ? 1 : 0);
      return true;
    }
  }

  [FUNCTION("DWORD", IsInline = true)]
  public static class BYTE_TO_DWORD 
  {
    /// <summary>
    /// Zero-extension from byte to uint leaves the upper 24 bits clear.
    /// </summary>
    public static uint __Process([VAR_INPUT("BYTE"), NameVisible(false)] byte IN) 
      => IN;

    public static bool __Process_ENO(out uint OUT, [VAR_INPUT("BYTE"), NameVisible(false)] byte IN) {
      OUT = IN;
      return true;
    }
  }
}
