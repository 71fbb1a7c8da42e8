/*
 * Encodes a non-negative SINT as packed BCD in a DWORD, one digit per nibble with the lowest digit
 * first. Only the sign is checked, since 127 needs just three digits. Negative input yields
 * 0xFFFFFFFF, and the ENO form then returns false.
 */
using Pilot.Iec61131;

namespace PILOT_61131 {
  [FUNCTION("DWORD")]
  public class SINT_TO_D_BCD {
    public static uint __Process([VAR_INPUT("SINT"), NameVisible(false)] sbyte IN) {
      uint res1 = 0xffffffff;
      if ((0 <= IN)) {
        res1 = 0;
        uint LxINT2 = (uint) IN;
        int i2 = 0;
        while (LxINT2 != 0) {
          // At most three passes run, so the shift stays at or below 8. For 127 the result is
          // 0x127.
          res1 = res1 | (LxINT2 % 10) << (i2 & 31);
          LxINT2 /= 10;
          i2 = i2 + 4;
        }
      }
      return res1;
    }

    public static bool __Process_ENO(out uint OUT, [VAR_INPUT("SINT"), NameVisible(false)] sbyte IN) {
      uint res1 = 0xffffffff;
      bool ENO_Loc = true;

      if ((0 <= IN)) {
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
