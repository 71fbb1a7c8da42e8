/*
 * Encodes a LINT from 0 to 9999999999999999 as packed BCD in an LWORD, one decimal digit per
 * nibble with the lowest digit first. Input outside that range yields all bits set, and the ENO
 * form then also returns false.
 */
using Pilot.Iec61131;

namespace PILOT_61131 {
  [FUNCTION("LWORD")]
  public class LINT_TO_L_BCD {
    public static ulong __Process([VAR_INPUT("LINT"), NameVisible(false)] long IN) {
      ulong res1 = 0xffffffffffffffff;
      if ((0 <= IN) && (IN <= 9999999999999999)) {
        res1 = 0;
        ulong LxINT2 = (ulong) IN;
        int i2 = 0;
        while (LxINT2 != 0) {
          // The shift grows by 4 per digit, so the sixteenth digit lands at bit 60. For example,
          // 1234 becomes 0x1234.
          res1 |= (LxINT2 % 10) << i2;
          LxINT2 /= 10;
          i2 = i2 + 4;
        }
      }
      return res1;
    }

    public static bool __Process_ENO(out ulong OUT, [VAR_INPUT("LINT"), NameVisible(false)] long IN) {
      ulong res1 = 0xffffffffffffffff;
      bool ENO_Loc = true;

      if ((0 <= IN) && (IN <= 9999999999999999)) {
        res1 = 0;
        ulong LxINT2 = (ulong) IN;
        int i2 = 0;
        while (LxINT2 != 0) {
          res1 = res1 | ((LxINT2 % 10) << i2);
          LxINT2 /= 10;
          i2 = i2 + 4;
        }
      }
      else {
        ENO_Loc = false;
      }
      OUT = res1;
      return ENO_Loc;
    }
  }
}
