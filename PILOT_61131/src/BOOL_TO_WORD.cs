/*
 * Converts a BOOL to a 16-bit WORD, with TRUE giving 1 and FALSE giving 0. The ENO form writes the
 * same value to OUT and always returns true.
 */
using Pilot.Iec61131;

namespace PILOT_61131 {
  [FUNCTION("WORD", IsInline = true)]
  public static class BOOL_TO_WORD 
  {
    public static ushort __Process([VAR_INPUT("BOOL"), NameVisible(false)] bool IN) 
      => (IN) ? (ushort) 1 : (ushort) 0;

    public static bool __Process_ENO(out ushort OUT, [VAR_INPUT("BOOL"), NameVisible(false)] bool IN) {
      OUT = IN ? (ushort) 1 : (ushort) 0;
      return true;
    }
  }
}
