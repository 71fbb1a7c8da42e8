/*
 * Encodes a DINT from 0 to 9999 as packed BCD in a WORD, four bits per decimal digit. Anything
 * else gives 0xFFFF. __Process_ENO takes OUT by ref, overwrites it with the same value and returns
 * false in that case.
 */
namespace PILOT_61131
{
  [Pilot.Iec61131.FUNCTION("WORD")]
  public class DINT_TO_W_BCD
  {
    public static ushort __Process([Pilot.Iec61131.NameVisible(false)][Pilot.Iec61131.VAR_INPUT("DINT")] int IN)
    {
      ushort res = unchecked((((ushort)(-1))));
      // Four decimal digits fill 16 bits, which caps the range at 9999. Example: 10000 yields
      // 0xFFFF.
      if (IN >= unchecked((((int)(0)))) && IN <= unchecked((((int)(9999))))) {
        res = 0;
        ushort value = unchecked((((ushort)(IN))));
        short shift = 0;
        while (value != unchecked((((ushort)(0))))) {
          // Example: 9999 gives 0x9999. Each digit is moved by shift values 0, 4, 8 and 12.
          res = unchecked(((ushort)(((ushort)(res | unchecked(((ushort)(value % unchecked((((ushort)(10)))))) << shift)))))); value /= unchecked((((ushort)(10)))); shift += 4;;
        }
      }
      return res;
    }
    public static bool __Process_ENO(ref ushort OUT, [Pilot.Iec61131.NameVisible(false)][Pilot.Iec61131.VAR_INPUT("DINT")] int IN)
    {
      OUT = unchecked((((ushort)(-1))));
      bool retval = (bool)(true);
      if (IN >= unchecked((((int)(0)))) && IN <= unchecked((((int)(9999))))) {
        OUT = 0;
        ushort value = unchecked((((ushort)(IN))));
        short shift = 0;
        while (value != unchecked((((ushort)(0))))) {
          OUT = unchecked(((ushort)(((ushort)(OUT | unchecked(((ushort)(value % unchecked((((ushort)(10)))))) << shift)))))); value /= unchecked((((ushort)(10)))); shift += 4;;
        }
      }
      else {
        // OUT was already set to all 16 bits on entry, so the caller gets 0xFFFF together with
        // false.
        return (bool)(false);
      }
      return retval;
    }
  }
}
