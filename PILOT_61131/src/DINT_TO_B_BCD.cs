/*
 * Encodes a DINT from 0 to 99 as a packed BCD byte, with the units digit in the low nibble. Any
 * other value, negative or above 99, gives 0xFF. __Process_ENO uses the same value for that case
 * and returns false.
 */
namespace PILOT_61131
{
  [Pilot.Iec61131.FUNCTION("BYTE")]
  public class DINT_TO_B_BCD
  {
    public static byte __Process([Pilot.Iec61131.NameVisible(false)][Pilot.Iec61131.VAR_INPUT("DINT")] int IN)
    {
      byte res = unchecked((((byte)(-1))));
      // Two decimal digits fill the eight bits of a byte, which caps the range at 99.
      if (IN >= unchecked((((int)(0)))) && IN <= unchecked((((int)(99))))) {
        res = 0;
        byte value = unchecked((((byte)(IN))));
        sbyte shift = 0;
        // Example: 47 gives 7, then 4<<4, so the result is 0x47. Zero skips the loop and stays 0.
        while (value != unchecked((((byte)(0))))) {
          res = unchecked(((byte)(((byte)(res | unchecked(((byte)(value % unchecked((((byte)(10)))))) << shift)))))); value /= unchecked((((byte)(10)))); shift += 4;;
        }
      }
      return res;
    }
    public static bool __Process_ENO(out byte OUT, [Pilot.Iec61131.NameVisible(false)][Pilot.Iec61131.VAR_INPUT("DINT")] int IN)
    {
      OUT = unchecked((((byte)(-1))));
      bool retval = (bool)(true);
      if (IN >= unchecked((((int)(0)))) && IN <= unchecked((((int)(99))))) {
        OUT = 0;
        byte value = unchecked((((byte)(IN))));
        sbyte shift = 0;
        while (value != unchecked((((byte)(0))))) {
          OUT = unchecked(((byte)(((byte)(OUT | unchecked(((byte)(value % unchecked((((byte)(10)))))) << shift)))))); value /= unchecked((((byte)(10)))); shift += 4;;
        }
      }
      else {
        // OUT already holds 0xFF from the first assignment.
        return (bool)(false);
      }
      return retval;
    }
  }
}
