/*
 * Decodes packed BCD held in an LWORD to INT by reading nibbles from low to high, each weighted by
 * the next power of ten. A nibble above 9, or a decoded value above 32767, gives -1, and the ENO
 * form then also returns false.
 */
using Pilot.Iec61131;

namespace PILOT_61131 {
  [FUNCTION("INT")]
  public class L_BCD_TO_INT {
    public static short __Process([VAR_INPUT("LWORD"), NameVisible(false)] ulong IN) {
      short res_Full = -1;
      ulong temp = 0;
      ulong drob = 0;
      ulong factor = 1;
      while (IN != 0 ) 
      {
        drob = IN & 0xf;
        if(drob > 9)
          return res_Full;

        // For 0x32768, the digits sum to 32768, which exceeds 32767, so the result is -1. For
        // 0x0042, the digits sum to 42.
        temp += (ulong)drob * factor;
        IN >>= 4;
        factor *= 10;  
      }  
      if (temp <= 32767)
      {
        res_Full = (short)temp;
      }
      return res_Full;
    }

    public static bool __Process_ENO(out short OUT, [VAR_INPUT("LWORD"), NameVisible(false)] ulong IN) {
      OUT = -1;
      ulong temp = 0;
      ulong drob = 0;
      ulong factor = 1;
      bool Full_ENO = true;
      while (IN != 0 ) 
      {
        drob = IN & 0xf;
        if(drob > 9) {
          Full_ENO = false;
          break;
        }
        temp += (ulong)drob * factor;
        IN >>= 4;
        factor *= 10;  
      }

      // Full_ENO is false after a bad nibble, and temp then holds only partial digits, so both
      // conditions must hold before OUT takes the decoded value.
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
