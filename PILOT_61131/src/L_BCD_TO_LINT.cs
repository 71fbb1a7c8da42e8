using Pilot.Iec61131;

namespace PILOT_61131 {
  [FUNCTION("LINT")]
  public class L_BCD_TO_LINT {
    /// <summary>
    /// Decodes BCD to LINT; sixteen BCD digits always fit the LINT range. Malformed input gives -1.
    /// </summary>
    public static long __Process([VAR_INPUT("LWORD"), NameVisible(false)] ulong IN) {
      long res_Full = -1;
      ulong temp = 0;
      ulong drob = 0;
      ulong factor = 1;
      while (IN != 0 ) 
      {
        drob = IN & 0xf;
        // Stops at the first nibble above 9 and returns -1.
        if(drob > 9)
          return res_Full;

        temp += (ulong)drob * factor;
        IN >>= 4;
        factor *= 10;  
      }
      if (temp <= long.MaxValue)
      {
        res_Full = (long)temp;
      }
      return res_Full;
    }

    /// <summary>
    /// ENO form. It returns false and -1 on an invalid nibble.
    /// </summary>
    public static bool __Process_ENO(out long OUT, [VAR_INPUT("LWORD"), NameVisible(false)] ulong IN) {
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

      if ((temp <= long.MaxValue) & Full_ENO)
      {
        OUT = (long)temp;
        return Full_ENO;
      }
      OUT = -1;
      return false;
    }
  }
}
