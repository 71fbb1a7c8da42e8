/*
 * Decodes packed BCD in a WORD to INT, reading nibbles from low to high and weighting each by a
 * power of ten. A nibble above 9 gives -1, and the ENO form then returns false. The largest
 * result, 9999, is within 32767, so the range check passes for every valid input.
 */
using Pilot.Iec61131;

namespace PILOT_61131 {
  [FUNCTION("INT")]
  public class W_BCD_TO_INT {
    public static short __Process([VAR_INPUT("WORD"), NameVisible(false)] ushort IN) {
      short res_Full = -1;
      if ((0 <= IN && IN <= 0x9999)) {
        ushort temp = 0;
        ushort drob = 0;
        ushort factor = 1;
        while (IN != 0 ) 
        {
          drob = (ushort)(IN & 0xf);
          if(drob > 9)
            return res_Full;
          
          // ushort arithmetic is sufficient here, since factor reaches at most 10000 and temp
          // reaches at most 9999. For example, 0x1234 gives 1234.
          temp += (ushort)(drob * factor);
          IN >>= 4;
          factor *= 10;  
        }  
        if (temp <= 32767)
        {
          res_Full = (short)temp;
        }
      }
      return res_Full;
    }

    public static bool __Process_ENO(out short OUT, [VAR_INPUT("WORD"), NameVisible(false)] ushort IN) {
      ushort temp = 0;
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
        temp += (ushort)(drob * factor);
        IN >>= 4;
        factor *= 10;  
      }

      // A bad nibble leaves temp with only the lower digits, so Full_ENO must also be true before
      // OUT takes the decoded value.
      if ((temp <= 32767) & Full_ENO)
      {
        OUT = (short)temp;
        return Full_ENO;
      }
      OUT = -1;
      return false;
    }
  }
}
