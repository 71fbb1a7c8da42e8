/*
 * Decodes packed BCD held in an LWORD to DINT by reading nibbles from low to high, each weighted
 * by the next power of ten. A nibble above 9, or a decoded value above 2147483647, gives -1, and
 * the ENO form then also returns false.
 */
using Pilot.Iec61131;

namespace PILOT_61131 {
  [FUNCTION("DINT")]
  public class L_BCD_TO_DINT {
    public static int __Process([VAR_INPUT("LWORD"), NameVisible(false)] ulong IN) {
      int res_Full = -1;
      ulong temp = 0;
      ulong drob = 0;
      ulong factor = 1;
      while (IN != 0 ) 
      {
        drob = IN & 0xf;
        if(drob > 9)
          return res_Full;

        // For 0x1234 the sum is 4·1 + 3·10 + 2·100 + 1·1000 = 1234. At most sixteen nibbles are
        // read, so factor stays within ulong.
        temp += (ulong)drob * factor;
        IN >>= 4;
        factor *= 10;  
      }
      if (temp <= 2147483647)
      {
        res_Full = (int)temp;
      }
      return res_Full;
    }

    public static bool __Process_ENO(out int OUT, [VAR_INPUT("LWORD"), NameVisible(false)] ulong IN) {
      OUT = -1;
      ulong temp = 0;
      ulong drob = 0;
      ulong factor = 1;
      bool Cicle = true;
      while (IN != 0 ) 
      {
        drob = IN & 0xf;
        if(drob > 9) {
          Cicle = false;
          break;
        }
        temp += (ulong)drob * factor;
        IN >>= 4;
        factor *= 10;  
      }

      // After a bad nibble, temp holds only the digits below it, so Cicle must also be true before
      // the value is accepted.
      if ((temp <= 2147483647) & Cicle)
      {
        OUT = (int)temp;
        return Cicle;
      }
      OUT = -1;
      return false;
    }
  }
}
