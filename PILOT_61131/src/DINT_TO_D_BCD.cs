/*
 * Packs a DINT from 0 to 99999999 into a BCD DWORD, one decimal digit per nibble from the low end.
 * Negative values and values above that limit produce 0xFFFFFFFF. __Process_ENO returns false in
 * that case and writes the result through an out parameter.
 */
namespace PILOT_61131
{
  [Pilot.Iec61131.FUNCTION("DWORD")]
  public class DINT_TO_D_BCD
  {
    public static uint __Process([Pilot.Iec61131.NameVisible(false)][Pilot.Iec61131.VAR_INPUT("DINT")] int IN)
    {
      uint res = unchecked((((uint)(-1))));
      // Eight digits need 32 bits, so 99999999 is the largest value that can be encoded.
      if (IN >= unchecked((((int)(0)))) && IN <= unchecked((((int)(99999999))))) {
        res = 0;
        uint value = unchecked((((uint)(IN))));
        int shift = 0;
        // Example: 905 gives 5 | 0<<4 | 9<<8 = 0x905. A zero digit still advances shift, which
        // keeps later digits aligned.
        while (value != unchecked((((uint)(0))))) {
          res = unchecked(((uint)(((uint)(res | unchecked(((uint)(value % unchecked((((uint)(10)))))) << (shift & 31))))))); value /= unchecked((((uint)(10)))); shift += 4;;
        }
      }
      return res;
    }
    public static bool __Process_ENO(out uint OUT, [Pilot.Iec61131.NameVisible(false)][Pilot.Iec61131.VAR_INPUT("DINT")] int IN)
    {
      OUT = unchecked((((uint)(-1))));
      bool retval = (bool)(true);
      if (IN >= unchecked((((int)(0)))) && IN <= unchecked((((int)(99999999))))) {
        OUT = 0;
        uint value = unchecked((((uint)(IN))));
        int shift = 0;
        while (value != unchecked((((uint)(0))))) {
          OUT = unchecked(((uint)(((uint)(OUT | unchecked(((uint)(value % unchecked((((uint)(10)))))) << (shift & 31))))))); value /= unchecked((((uint)(10)))); shift += 4;;
        }
      }
      else {
        // The all-ones value set at entry is the output for rejected input.
        return (bool)(false);
      }
      return retval;
    }
  }
}
