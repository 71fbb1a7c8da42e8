/*
 * Decodes packed BCD held in an LWORD to SINT by reading nibbles from low to high, each weighted
 * by the next power of ten. A nibble above 9, or a decoded value above 127, gives -1, and the ENO
 * form then also returns false.
 */
using Pilot.Iec61131;

namespace PILOT_61131 {
  [FUNCTION("SINT")]
  public class L_BCD_TO_SINT {
    public static sbyte __Process([VAR_INPUT("LWORD"), NameVisible(false)] ulong IN) {
      sbyte res_Full = -1;
      ulong temp = 0;
      ulong drob = 0;
      ulong factor = 1;
      while (IN != 0 ) 
      {
        drob = IN & 0xf;
        if(drob > 9)
          return res_Full;

        // For 0x127, the digits sum to 127 and are accepted. For 0x128, the sum of 128 fails the
        // range check and gives -1.
        temp += (ulong)drob * factor;
        IN >>= 4;
        factor *= 10;  
      }
      if (temp <= 127)
      {
        res_Full = (sbyte)temp;
      }
      return res_Full;
    }

    public static bool __Process_ENO(out sbyte OUT, [VAR_INPUT("LWORD"), NameVisible(false)] ulong IN) {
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

      // A bad nibble leaves temp with only partial digits, so Full_ENO must also be true before
      // OUT takes the decoded value.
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
