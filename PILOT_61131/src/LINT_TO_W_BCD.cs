/*
 * Encodes a LINT from 0 to 9999 as packed BCD in a WORD, one decimal digit per nibble with the
 * lowest digit first. Input outside that range yields 65535 (0xFFFF), and the ENO form then also
 * returns false.
 */
using Pilot.Iec61131;

namespace PILOT_61131 {
  [FUNCTION("WORD")]
  public class LINT_TO_W_BCD {
    public static ushort __Process([VAR_INPUT("LINT"), NameVisible(false)] long IN) {
      ushort res0 = 65535;
      if ((0 <= IN && IN <= 9999)) {
        res0 = 0;
        ushort LINT2 = (ushort) IN;
        short i2 = 0;
        while (LINT2 != 0) {
          // The shift reaches at most 12 for four digits, so 9999 becomes 0x9999 and 305 becomes
          // 0x0305.
          res0 = (ushort) (res0 | (LINT2 % 10) << i2);
          LINT2 /= 10;
          i2 += 4;
        }
      }
      return res0;
    }

    public static bool __Process_ENO(out ushort OUT, [VAR_INPUT("LINT"), NameVisible(false)] long IN) {
      ushort res0 = 65535;
      bool ENO_Loc = true;

      if ((0 <= IN && IN <= 9999)) {
        res0 = 0;
        ushort LINT2 = (ushort) IN;
        short i2 = 0;
        while (LINT2 != 0) {
          res0 = (ushort) (res0 | (LINT2 % 10) << i2);
          LINT2 /= 10;
          i2 += 4;
        }
      }
      else {
        ENO_Loc = false;
      }
      OUT = res0;
      return ENO_Loc;
    }
  }
}
