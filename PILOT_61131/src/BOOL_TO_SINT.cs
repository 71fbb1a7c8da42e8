/*
 * Converts a BOOL to a signed SINT, with TRUE giving 1 and FALSE giving 0. The ENO form writes the
 * same value to OUT and always returns true.
 */
using Pilot.Iec61131;

namespace PILOT_61131 {
  [FUNCTION("SINT", IsInline = true)]
  public static class BOOL_TO_SINT {
    public static sbyte __Process([VAR_INPUT("BOOL"), NameVisible(false)] bool IN) 
      => (IN) ? (sbyte) 1 : (sbyte) 0;
    
    public static bool __Process_ENO(out sbyte OUT, [VAR_INPUT("BOOL"), NameVisible(false)] bool IN) {
      OUT = (IN) ? (sbyte) 1 : (sbyte) 0;
      return true;
    }
  }
}
