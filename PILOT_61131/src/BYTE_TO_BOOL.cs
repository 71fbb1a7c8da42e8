/*
 * Converts a BYTE to BOOL: any nonzero value, such as 0x80, gives TRUE, and only 0 gives FALSE.
 * The ENO form always returns true.
 */
using Pilot.Iec61131;

namespace PILOT_61131 {
  [FUNCTION("BOOL", IsInline = true)]
  public static class BYTE_TO_BOOL {
    public static bool __Process([VAR_INPUT("BYTE"), NameVisible(false)] byte IN) {
      return IN != 0;
    }

    public static bool __Process_ENO(out bool OUT, [VAR_INPUT("BYTE"), NameVisible(false)] byte IN) {
      OUT = IN != 0;
      return true;
    }
  }
}
