/*
 * Decodes a packed BCD DWORD into a DINT, reading eight nibbles at most from the low end and
 * weighting them by powers of ten. A nibble above 9 makes __Process return -1. __Process_ENO then
 * returns false with OUT left at -1. Both also fall back to -1 if the decoded value is above
 * Int32.MaxValue.
 */
using System;
namespace PILOT_61131
{
  [Pilot.Iec61131.FUNCTION("DINT")]
  public class D_BCD_TO_DINT
  {
    public static int __Process([Pilot.Iec61131.NameVisible(false)][Pilot.Iec61131.VAR_INPUT("DWORD")] uint IN)
    {
      int l1;
      var res = unchecked((int)(((l1 = -1))));
      uint val = unchecked((((uint)(0))));
      uint nibble = unchecked((((uint)(0))));
      uint tens = unchecked((((uint)(1))));
      // After the last of eight nibbles, tens is 10^8, which still fits a uint. A fully valid
      // input decodes to at most 99999999.
      while (IN != unchecked((((uint)(0))))) {
        nibble = unchecked(((uint)(((uint)(IN & unchecked((uint)(15)))))));
        if (nibble > unchecked((((uint)(9))))) {
          // Example: 0x12C4 has low nibble 4 but the next nibble is 12, so -1 is returned.
          return l1;
        }
        val += unchecked((((uint)(nibble * tens))));
        tens *= unchecked((((uint)(10))));
        IN >>= 4;
      }
      if (val <= unchecked((int)System.Int32.MaxValue)) {
        res = unchecked((((int)(val))));
      }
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
      // OUT is written only when every nibble was a digit, so a partial val from a break is never
      // exposed.
      if (retval) {
        OUT = unchecked((((int)(val))));
      }
      return retval;
    }
    #pragma warning restore CS0162, NAA0104
  }
}
