/*
 * Packs an INT into BCD inside a DWORD. Negative input gives 0xFFFFFFFF, and __Process_ENO returns
 * false for it. There is no upper bound because the largest INT has five digits.
 */
namespace PILOT_61131
{
  [Pilot.Iec61131.FUNCTION("DWORD")]
  public class INT_TO_D_BCD
  {
    public static uint __Process([Pilot.Iec61131.NameVisible(false)][Pilot.Iec61131.VAR_INPUT("INT")] short IN)
    {
      uint res = unchecked((((uint)(-1))));
      // Five digits need at most 20 bits. Example: 32767 becomes 0x32767.
      if (IN >= unchecked((((short)(0))))) {
        res = 0;
        uint value = unchecked((((uint)(IN))));
        int shift = 0;
        while (value != unchecked((((uint)(0))))) {
          // Each remainder is one decimal digit, shifted four bits further left than the previous
          // one. The & 31 mask never changes shifts this small.
          res = unchecked(((uint)(((uint)(res | unchecked(((uint)(value % unchecked((((uint)(10)))))) << (shift & 31))))))); value /= unchecked((((uint)(10)))); shift += 4;;
        }
      }
      return res;
    }
    public static bool __Process_ENO(out uint OUT, [Pilot.Iec61131.NameVisible(false)][Pilot.Iec61131.VAR_INPUT("INT")] short IN)
    {
      OUT = unchecked((((uint)(-1))));
      bool retval = (bool)(true);
      if (IN >= unchecked((((short)(0))))) {
        OUT = 0;
        uint value = unchecked((((uint)(IN))));
        int shift = 0;
        while (value != unchecked((((uint)(0))))) {
          OUT = unchecked(((uint)(((uint)(OUT | unchecked(((uint)(value % unchecked((((uint)(10)))))) << (shift & 31))))))); value /= unchecked((((uint)(10)))); shift += 4;;
        }
      }
      else {
        // OUT already holds all 32 bits set from the first assignment.
        return (bool)(false);
      }
      return retval;
    }
  }
}
