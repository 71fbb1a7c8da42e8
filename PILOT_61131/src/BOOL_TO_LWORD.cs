/*
 * Converts a BOOL to LWORD, with TRUE giving 1 and FALSE giving 0. The ENO form writes the same
 * value to OUT and always returns true.
 */
using Pilot.Iec61131;

namespace PILOT_61131 {
  [FUNCTION("LWORD", IsInline = true)]
  public static class BOOL_TO_LWORD {
    public static ulong __Process([VAR_INPUT("BOOL"), NameVisible(false)] bool IN) 
      => (IN) ? 1UL : 0UL;
    
    public static bool __Process_ENO(out ulong OUT, [VAR_INPUT("BOOL"), NameVisible(false)] bool IN) {
      OUT = (ulong) (IN ? 1 : 0);
      return true;
    }
  }
}
