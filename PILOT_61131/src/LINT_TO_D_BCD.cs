/*
 * Encodes a LINT from 0 to 99999999 as packed BCD in a DWORD, one decimal digit per nibble with
 * the lowest digit first. Input outside that range yields 0xFFFFFFFF, and the ENO form then also
 * returns false.
 */
using Pilot.Iec61131;

namespace PILOT_61131 {
  [FUNCTION("DWORD")]
  public class LINT_TO_D_BCD {
    public static uint __Process([VAR_INPUT("LINT"), NameVisible(false)] long IN) {
      uint res1 = 0xffffffff;
      if ((0 <= IN) && (IN <= 99999999)) {
        res1 = 0;
        uint LxINT2 = (uint) IN;
        int i2 = 0;
        while (LxINT2 != 0) {
          // The & 31 mask keeps the shift within 0..31. Eight digits need at most a shift of 28,
          // so for 12345678 the result is 0x12345678.
          res1 = res1 | (LxINT2 % 10) << (i2 & 31);
          LxINT2 /= 10;
          i2 = i2 + 4;
        }
      }
      return res1;
    }

    public static bool __Process_ENO(out uint OUT, [VAR_INPUT("LINT"), NameVisible(false)] long IN) {
      uint res1 = 0xffffffff;
      bool ENO_Loc = true;

      if ((0 <= IN) && (IN <= 99999999)) {
        res1 = 0;
        uint LxINT2 = (uint) IN;
        int i2 = 0;
        while (LxINT2 != 0) {
          res1 = res1 | (LxINT2 % 10) << (i2 & 31);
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
