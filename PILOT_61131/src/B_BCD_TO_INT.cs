/*
 * Turns a packed BCD byte into an INT, reading the units digit from the low nibble and the tens
 * digit from the high nibble. Invalid nibbles above 9 make __Process return -1. In the same case
 * __Process_ENO returns false and keeps OUT at -1.
 */
namespace PILOT_61131
{
  [Pilot.Iec61131.FUNCTION("INT")]
  public class B_BCD_TO_INT
  {
    public static short __Process([Pilot.Iec61131.NameVisible(false)][Pilot.Iec61131.VAR_INPUT("BYTE")] byte IN)
    {
      short l1;
      var res = unchecked((short)(((l1 = -1))));
      byte val = unchecked((((byte)(0))));
      byte nibble = unchecked((((byte)(0))));
      byte tens = unchecked((((byte)(1))));
      // Zero input skips the loop and yields 0. Example: 0x09 gives 9, and 0x90 gives 0 + 9*10 =
      // 90.
      while (IN != unchecked((((byte)(0))))) {
        nibble = unchecked(((byte)(((byte)(IN & unchecked((byte)(15)))))));
        if (nibble > unchecked((((byte)(9))))) {
          // The -1 held in l1 is returned as the error result.
          return l1;
        }
        val += unchecked((((byte)(nibble * tens))));
        tens *= unchecked((((byte)(10))));
        IN >>= 4;
      }
      res = unchecked((((short)(val))));
      return res;
    }
    #pragma warning disable CS0162, NAA0104
    public static unsafe bool __Process_ENO(out short OUT, [Pilot.Iec61131.NameVisible(false)][Pilot.Iec61131.VAR_INPUT("BYTE")] byte IN)
    {
      short l1;
      OUT = unchecked((short)(((l1 = -1))));
      byte val = unchecked((((byte)(0))));
      byte nibble = unchecked((((byte)(0))));
      byte tens = unchecked((((byte)(1))));
      bool retval = (bool)(true);
      while (IN != unchecked((((byte)(0))))) {
        nibble = unchecked(((byte)(((byte)(IN & unchecked((byte)(15)))))));
        if (nibble > unchecked((((byte)(9))))) {
          retval = (bool)(false);
          break;
        }
        val += unchecked((((byte)(nibble * tens))));
        tens *= unchecked((((byte)(10))));
        IN >>= 4;
      }
      // retval is only cleared by an invalid nibble. The largest valid result, 99, fits a short
      // without loss.
      if (retval) {
        OUT = unchecked((((short)(val))));
      }
      return retval;
    }
    #pragma warning restore CS0162, NAA0104
  }
}
