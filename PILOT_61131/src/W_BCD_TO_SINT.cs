/*
 * Decodes packed BCD in a WORD to SINT, reading nibbles from low to high and weighting each by a
 * power of ten. A nibble above 9, or a decoded value above 127, gives -1, and the ENO form then
 * returns false.
 */
using Pilot.Iec61131;

namespace PILOT_61131 {
  [FUNCTION("SINT")]
  public class W_BCD_TO_SINT {
    public static sbyte __Process([VAR_INPUT("WORD"), NameVisible(false)] ushort IN) {
      sbyte res_Full = -1;
      if ((0 <= IN && IN <= 0x9999)) 
      {
        ushort temp = 0;
        ushort drob = 0;
        ushort factor = 1;
        while (IN != 0 ) 
        {
          drob = (ushort)(IN & 0xf);
          if(drob > 9)
            return res_Full;
          
          // For 0x0127, the sum is 127 and is accepted. For 0x0200, the sum of 200 exceeds 127, so
          // the result is -1.
          temp += (ushort)(drob * factor);
          IN >>= 4;
          factor *= 10;  
        }  
        if (temp <= 127)
        {
          res_Full = (sbyte)temp;
        }
      }
      return res_Full;
    }

    public static bool __Process_ENO(out sbyte OUT, [VAR_INPUT("WORD"), NameVisible(false)] ushort IN) {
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

      // Full_ENO is false after a bad nibble, and temp then holds only partial digits, so both
      // conditions must hold before OUT is set.
      if ((temp <= 127) & Full_ENO)
      {
        OUT = (sbyte)temp;
        return Full_ENO;
      }
      OUT = -1;
      return false;
    }
  }
}
