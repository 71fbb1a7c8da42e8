/*
 * Encodes a SINT from 0 to 99 as packed BCD in one byte, one digit per nibble with the lowest
 * digit first. Negative input and 100 to 127 yield 0xFF, and the ENO form then also returns false.
 */
using Pilot.Iec61131;

namespace PILOT_61131 {
  [FUNCTION("BYTE")]
  public class SINT_TO_B_BCD {
    public static byte __Process([VAR_INPUT("SINT"), NameVisible(false)] sbyte IN) {
      byte res0 = 0xff;
      if ((0 <= IN && IN <= 99)) {
        res0 = 0;
        byte LxINT2 = (byte) IN;
        sbyte i2 = 0;
        while (LxINT2 != 0) {
          // For 57, the first pass gives 0x07 and the second gives 0x57. Input 0 skips the loop
          // and returns 0.
          res0 = (byte) (res0 | (LxINT2 % 10) << i2);
          LxINT2 /= 10;
          i2 += 4;
        }
      }
      return res0;
    }

    public static bool __Process_ENO(out byte OUT, [VAR_INPUT("SINT"), NameVisible(false)] sbyte IN) {
      byte res0 = 0xff;
      bool ENO_Loc = true;

      if ((0 <= IN && IN <= 99)) {
        res0 = 0;
        byte LxINT2 = (byte) IN;
        sbyte i2 = 0;
        while (LxINT2 != 0) {
          res0 = (byte) (res0 | (LxINT2 % 10) << i2);
          LxINT2 /= 10;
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
