/*
 * Encodes an INT from 0 to 9999 as packed BCD in a WORD, one decimal digit per nibble from the low
 * end. Values outside that range yield 0xFFFF. __Process_ENO returns false for them.
 */
namespace PILOT_61131
{
  [Pilot.Iec61131.FUNCTION("WORD")]
  public class INT_TO_W_BCD
  {
    public static ushort __Process([Pilot.Iec61131.NameVisible(false)][Pilot.Iec61131.VAR_INPUT("INT")] short IN)
    {
      ushort res = unchecked((((ushort)(-1))));
      // Four nibbles fill 16 bits, so 9999 is the largest value accepted. Example: 12345 gives
      // 0xFFFF.
      if (IN >= unchecked((((short)(0)))) && IN <= unchecked((((short)(9999))))) {
        res = 0;
        ushort value = unchecked((((ushort)(IN))));
        short shift = 0;
        while (value != unchecked((((ushort)(0))))) {
          // Example: 307 gives 7 | 0<<4 | 3<<8 = 0x307. Zero input stays 0.
          res = unchecked(((ushort)(((ushort)(res | unchecked(((ushort)(value % unchecked((((ushort)(10)))))) << shift)))))); value /= unchecked((((ushort)(10)))); shift += 4;;
        }
      }
      return res;
    }
    public static bool __Process_ENO(out ushort OUT, [Pilot.Iec61131.NameVisible(false)][Pilot.Iec61131.VAR_INPUT("INT")] short IN)
    {
      OUT = unchecked((((ushort)(-1))));
      bool retval = (bool)(true);
      if (IN >= unchecked((((short)(0)))) && IN <= unchecked((((short)(9999))))) {
        OUT = 0;
        ushort value = unchecked((((ushort)(IN))));
        short shift = 0;
        while (value != unchecked((((ushort)(0))))) {
          OUT = unchecked(((ushort)(((ushort)(OUT | unchecked(((ushort)(value % unchecked((((ushort)(10)))))) << shift)))))); value /= unchecked((((ushort)(10)))); shift += 4;;
        }
      }
      else {
        // The caller receives 0xFFFF in OUT alongside false.
        return (bool)(false);
      }
      return retval;
    }
  }
}
