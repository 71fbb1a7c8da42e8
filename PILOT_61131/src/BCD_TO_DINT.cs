/*
 * Decodes a packed BCD DWORD into a DINT, with four bits per decimal digit and the lowest nibble
 * as the units digit. Both entry points walk the nibbles from the bottom and multiply each by a
 * running power of ten. __Process returns -1 when it meets a nibble above 9. __Process_ENO instead
 * leaves OUT at -1 and returns false.
 */
using System;
namespace PILOT_61131
{
  [Pilot.Iec61131.FUNCTION("DINT")]
  public class BCD_TO_DINT
  {
    public static int __Process([Pilot.Iec61131.NameVisible(false)][Pilot.Iec61131.VAR_INPUT("DWORD")] uint IN)
    {
      int l1;
      var res = unchecked((int)(((l1 = -1))));
      uint val = unchecked((((uint)(0))));
      uint nibble = unchecked((((uint)(0))));
      uint tens = unchecked((((uint)(1))));
      // The loop ends when no set bits remain, so 0 decodes to 0. Example: 0x1234 gives 4 + 3*10 +
      // 2*100 + 1*1000 = 1234.
      while (IN != unchecked((((uint)(0))))) {
        nibble = unchecked(((uint)(((uint)(IN & unchecked((uint)(15)))))));
        if (nibble > unchecked((((uint)(9))))) {
          // l1 was set to -1 above and serves as the error value.
          return l1;
        }
        val += unchecked((((uint)(nibble * tens))));
        tens *= unchecked((((uint)(10))));
        IN >>= 4;
      }
      if (val > unchecked((int)System.Int32.MaxValue)) {
        return res;
      }
      res = unchecked((((int)(val))));
      return res;
    }
    #pragma warning disable CS0162, NAA0104
    public static unsafe bool __Process_ENO(out int OUT, [Pilot.Iec61131.NameVisible(false)][Pilot.Iec61131.VAR_INPUT("DWORD")] uint IN)
    {
      int l1;
      OUT = unchecked((int)(((l1 = -1))));
      uint val = unchecked((((uint)(0))));
      uint nibble = unchecked((((uint)(0))));
      uint tens = unchecked((((uint)(1))));
      bool retval = (bool)(true);
      while (IN != unchecked((((uint)(0))))) {
        nibble = unchecked(((uint)(((uint)(IN & unchecked((uint)(15)))))));
        if (nibble > unchecked((((uint)(9))))) {
          retval = (bool)(false);
          break;
        }
        val += unchecked((((uint)(nibble * tens))));
        tens *= unchecked((((uint)(10))));
        IN >>= 4;
      }
      if (val > unchecked((int)System.Int32.MaxValue))
        retval = (bool)(false);
      // After a break, val holds only the digits read so far. It is discarded because OUT keeps
      // its initial -1.
      if (retval) {
        OUT = unchecked((((int)(val))));
      }
      return retval;
    }
    #pragma warning restore CS0162, NAA0104
  }
}
