/*
 * Decodes packed BCD in a WORD to DINT, reading nibbles from low to high and weighting each by a
 * power of ten. A nibble above 9 gives -1, and the ENO form then returns false. Four digits reach
 * at most 9999, so the DINT range check never rejects a valid input.
 */
using Pilot.Iec61131;

namespace PILOT_61131 {
  [FUNCTION("DINT")]
  public class W_BCD_TO_DINT {
    public static int __Process([VAR_INPUT("WORD"), NameVisible(false)] ushort IN) {
      int res_Full = -1;
      // Any word above 0x9999 holds a nibble above 9, so this bound rejects the same inputs as the
      // digit check. For example, 0x9A00 fails at the 0xA nibble.
      if ((0 <= IN && IN <= 0x9999)) 
      {
        uint temp = 0;
        ushort drob = 0;
        ushort factor = 1;
        while (IN != 0 ) 
        {
          drob = (ushort)(IN & 0xf);
          if(drob > 9)
            return res_Full;
          
          // For 0x0305, the sum is 5·1 + 0·10 + 3·100 = 305.
          temp += (uint)drob * factor;
          IN >>= 4;
          factor *= 10;  
        }  
        if (temp <= 2147483647)
        {
          res_Full = (int)temp;
        }
      }
      return res_Full;
    }

    public static bool __Process_ENO(out int OUT, [VAR_INPUT("WORD"), NameVisible(false)] ushort IN) {
      uint temp = 0;
      ushort drob = 0;
      ushort factor = 1;
      bool Full_ENO = true;
      while (IN != 0 ) 
      {
        drob = (ushort)(IN & 0xf);
        if(drob > 9) {
          Full_ENO = false;
          break;
        }
        temp += (uint)drob * factor;
        IN >>= 4;
        factor *= 10;  
      }

      if ((temp <= 2147483647) & Full_ENO)
      {
        OUT = (int)temp;
        return Full_ENO;
      }
      OUT = -1;
      return false;
    }
  }
}
