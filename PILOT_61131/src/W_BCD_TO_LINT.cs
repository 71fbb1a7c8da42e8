/*
 * Decodes packed BCD in a WORD to LINT, reading nibbles from low to high and weighting each by a
 * power of ten. A nibble above 9 gives -1, and the ENO form then returns false. Valid input
 * decodes to 0..9999, which widens to LINT without loss.
 */
using Pilot.Iec61131;

namespace PILOT_61131 {
  [FUNCTION("LINT")]
  public class W_BCD_TO_LINT {
    public static long __Process([VAR_INPUT("WORD"), NameVisible(false)] ushort IN) {
      long res_Full = -1;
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
          
          // For 0x9999, the sum is 9 + 90 + 900 + 9000 = 9999. A value like 0x12A4 stops at the
          // 0xA nibble and gives -1.
          temp += (uint)drob * factor;
          IN >>= 4;
          factor *= 10;  
        }  
        if (temp <= 2147483647)
        {
          res_Full = temp;
        }
      }
      return res_Full;
    }

    public static bool __Process_ENO(out long OUT, [VAR_INPUT("WORD"), NameVisible(false)] ushort IN) {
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
        OUT = temp;
        return Full_ENO;
      }
      OUT = -1;
      return false;
    }
  }
}
