/*
 * Converts a BOOL to REAL, with TRUE giving 1.0f and FALSE giving 0.0f. The ENO form writes the
 * same value to OUT and always returns true.
 */
using Pilot.Iec61131;

namespace PILOT_61131 {
  [FUNCTION("REAL", IsInline = true)]
  public static class BOOL_TO_REAL 
  {
    public static float __Process([VAR_INPUT("BOOL"), NameVisible(false)] bool IN) 
      => (IN) ? 1f : 0f;

    public static bool __Process_ENO(out float OUT, [VAR_INPUT("BOOL"), NameVisible(false)] bool IN) {
      OUT = (IN) ? 1.0f : 0.0f;
      return true;
    }
    
  }
}
