/*
 * Encodes a LINT from 0 to 99 as packed BCD in one byte, with one decimal digit per nibble and the
 * lowest digit in the low nibble. Input outside that range yields 0xFF, and the ENO form then also
 * returns false.
 */
using Pilot.Iec61131;

namespace PILOT_61131 {
  [FUNCTION("BYTE")]
  public class LINT_TO_B_BCD {
    public static byte __Process([VAR_INPUT("LINT"), NameVisible(false)] long IN) {
      byte res0 = 0xff;
      if ((0 <= IN && IN <= 99)) {
        res0 = 0;
        byte LxINT2 = (byte) IN;
        sbyte i2 = 0;
        // Each pass takes the lowest decimal digit and ORs it in four bits higher than the last.
        // For 42, the first pass gives 0x02 and the second gives 0x42. Input 0 skips the loop and
        // stays 0.
        while (LxINT2 != 0) {
          res0 = (byte) (res0 | (LxINT2 % 10) << i2);
          LxINT2 /= 10;
          i2 += 4;
        }
      }
      return res0;
    }

    public static bool __Process_ENO(out byte OUT, [VAR_INPUT("LINT"), NameVisible(false)] long IN) {
      byte res0 = 0xff;
      bool ENO_Loc = true;

      if ((0 <= IN && IN <= 99)) {
        res0 = 0;
        byte LINT2 = (byte) IN;
        sbyte i2 = 0;
        while (LINT2 != 0) {
          res0 = (byte) (res0 | (LINT2 % 10) << i2);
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
