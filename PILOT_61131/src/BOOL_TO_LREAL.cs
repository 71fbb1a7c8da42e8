/*
 * Converts a BOOL to LREAL, with TRUE giving 1.0 and FALSE giving 0.0. The ENO form writes the
 * same value to OUT and always returns true.
 */
using Pilot.Iec61131;

namespace PILOT_61131 {
  [FUNCTION("LREAL", IsInline = true)]
  public static class BOOL_TO_LREAL {
    public static double __Process([VAR_INPUT("BOOL"), NameVisible(false)] bool IN) 
      => (IN) ? 1d : 0d;
    
    public static bool __Process_ENO(out double OUT, [VAR_INPUT("BOOL"), NameVisible(false)] bool IN) {
      OUT = (IN) ? 1.0 : 0.0;
      return true;
    }
  }
}
