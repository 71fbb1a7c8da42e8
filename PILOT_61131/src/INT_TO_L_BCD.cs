/*
 * Packs an INT into BCD inside a LWORD. Negative input yields all 64 bits set, and __Process_ENO
 * returns false for it. Any non-negative INT fits, since five digits use only 20 bits.
 */
namespace PILOT_61131
{
  [Pilot.Iec61131.FUNCTION("LWORD")]
  public class INT_TO_L_BCD
  {
    public static ulong __Process([Pilot.Iec61131.NameVisible(false)][Pilot.Iec61131.VAR_INPUT("INT")] short IN)
    {
      ulong res = unchecked((((ulong)(-1))));
      if (IN >= unchecked((((short)(0))))) {
        res = 0;
        ulong value = unchecked((((ulong)(IN))));
        int shift = 0;
        while (value != unchecked((((ulong)(0))))) {
          // Example: 100 gives 0 | 0<<4 | 1<<8 = 0x100. The zero digits still advance shift.
          res = unchecked(((ulong)(((ulong)(res | unchecked(((ulong)(value % unchecked((((ulong)(10)))))) << shift)))))); value /= unchecked((((ulong)(10)))); shift += 4;;
        }
      }
      return res;
    }
    public static bool __Process_ENO(out ulong OUT, [Pilot.Iec61131.NameVisible(false)][Pilot.Iec61131.VAR_INPUT("INT")] short IN)
    {
      OUT = unchecked((((ulong)(-1))));
      bool retval = (bool)(true);
      if (IN >= unchecked((((short)(0))))) {
        OUT = 0;
        ulong value = unchecked((((ulong)(IN))));
        int shift = 0;
        while (value != unchecked((((ulong)(0))))) {
          OUT = unchecked(((ulong)(((ulong)(OUT | unchecked(((ulong)(value % unchecked((((ulong)(10)))))) << shift)))))); value /= unchecked((((ulong)(10)))); shift += 4;;
        }
      }
      else {
        // OUT keeps the all-ones value assigned at entry.
        return (bool)(false);
      }
      return retval;
    }
  }
}
