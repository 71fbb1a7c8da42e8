/*
 * Encodes a non-negative SINT as packed BCD in an LWORD, one digit per nibble with the lowest
 * digit first. Only the sign is checked, since 127 needs just three digits. Negative input yields
 * all bits set, and the ENO form then returns false.
 */
using Pilot.Iec61131;

namespace PILOT_61131 {
  [FUNCTION("LWORD")]
  public class SINT_TO_L_BCD {
    public static ulong __Process([VAR_INPUT("SINT"), NameVisible(false)] sbyte IN) {
      ulong res1 = 0xffffffffffffffff;
      if ((0 <= IN)) {
        res1 = 0;
        ulong LxINT2 = (ulong) IN;
        int i2 = 0;
        while (LxINT2 != 0) {
          // For 105, the digits 5, 0 and 1 land at shifts 0, 4 and 8, which gives 0x105.
          res1 |= (LxINT2 % 10) << i2;
          LxINT2 /= 10;
          i2 = i2 + 4;
        }
      }
      return res1;
    }

    public static bool __Process_ENO(out ulong OUT, [VAR_INPUT("SINT"), NameVisible(false)] sbyte IN) {
      ulong res1 = 0xffffffffffffffff;
      bool ENO_Loc = true;

      if ((0 <= IN)) {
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
