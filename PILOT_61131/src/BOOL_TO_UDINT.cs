/*
 * Converts a BOOL to UDINT, with TRUE giving 1 and FALSE giving 0. The ENO form writes the same
 * value to OUT and always returns true.
 */
using Pilot.Iec61131;

namespace PILOT_61131 {
  [FUNCTION("UDINT", IsInline = true)]
  public static class BOOL_TO_UDINT {
    public static uint __Process([VAR_INPUT("BOOL"), NameVisible(false)] bool IN) 
      => (IN) ? 1U : 0U;
    
    public static bool __Process_ENO(out uint OUT, [VAR_INPUT("BOOL"), NameVisible(false)] bool IN) {
      OUT = (uint) (IN ? 1 : 0);
      return true;
    }
  }
}
