/*
 * Converts to DINT from BOOL and from BYTE. BOOL maps TRUE to 1 and FALSE to 0, and BYTE widens
 * unchanged, so 200 stays 200. Each ENO form writes the same value to OUT and always returns true.
 */
using Pilot.Iec61131;

namespace PILOT_61131 {
  [FUNCTION("DINT", IsInline = true)]
  public static class BOOL_TO_DINT 
  {
    public static int __Process([VAR_INPUT("BOOL"), NameVisible(false)] bool IN) 
      =>  (IN) ? 1 : 0;

    public static bool __Process_ENO(out int OUT, [VAR_INPUT("BOOL"), NameVisible(false)] bool IN) {
      OUT = (IN) ? 1 : 0;
      return true;
    }
  }

  [FUNCTION("DINT", IsInline = true)]
  public static class BYTE_TO_DINT 
  {
    /// <summary>
    /// Widening from byte to int is implicit and keeps the value within 0..255.
    /// </summary>
    public static int __Process([VAR_INPUT("BYTE"), NameVisible(false)] byte IN) 
      => IN;

    public static bool __Process_ENO(out int OUT, [VAR_INPUT("BYTE"), NameVisible(false)] byte IN) {
      OUT = IN;
      return true;
    }
  }
}
