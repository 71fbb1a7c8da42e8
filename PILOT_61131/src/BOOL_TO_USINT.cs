/*
 * Converts a BOOL to an 8-bit unsigned USINT, with TRUE giving 1 and FALSE giving 0. The ENO form
 * writes the same value to OUT and always returns true.
 */
using Pilot.Iec61131;

namespace PILOT_61131 {
  [FUNCTION("USINT", IsInline = true)]
  public static class BOOL_TO_USINT {
    public static byte __Process([VAR_INPUT("BOOL"), NameVisible(false)] bool IN) 
      => (IN) ? (byte) 1 : (byte) 0;

    public static bool __Process_ENO(out byte OUT, [VAR_INPUT("BOOL"), NameVisible(false)] bool IN) {
      OUT = IN ? (byte) 1 : (byte) 0;
      return true;
    }
  }
}
