/*
 * Encodes a non-negative SINT as packed BCD in a WORD, one digit per nibble with the lowest digit
 * first. Only the sign is checked, since 127 needs just three digits. Negative input yields 65535,
 * and the ENO form then returns false.
 */
using Pilot.Iec61131;

namespace PILOT_61131 {
  [FUNCTION("WORD")]
  public class SINT_TO_W_BCD {
    public static ushort __Process([VAR_INPUT("SINT"), NameVisible(false)] sbyte IN) {
      ushort res0 = 65535;
      if ((0 <= IN)) {
        res0 = 0;
        ushort LxINT2 = (ushort) IN;
        short i2 = 0;
        while (LxINT2 != 0) {
          // Three digits reach shift 8 at most, so 127 becomes 0x0127, which fits the 16-bit
          // result.
          res0 = (ushort) (res0 | (LxINT2 % 10) << i2);
          LxINT2 /= 10;
          i2 += 4;
        }
      }
      return res0;
    }

    public static bool __Process_ENO(out ushort OUT, [VAR_INPUT("SINT"), NameVisible(false)] sbyte IN) {
      ushort res0 = 65535;
      bool ENO_Loc = true;

      if ((0 <= IN)) {
        res0 = 0;
        ushort LxINT2 = (ushort) IN;
        short i2 = 0;
        while (LxINT2 != 0) {
          res0 = (ushort) (res0 | ((LxINT2 % 10) << i2));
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
