/*
 * Packs a DINT into BCD inside a LWORD with no upper limit. A DINT has at most ten digits, and
 * those need only 40 of the 64 bits. Only negative input is rejected.
 */
namespace PILOT_61131
{
  [Pilot.Iec61131.FUNCTION("LWORD")]
  public class DINT_TO_L_BCD
  {
    public static ulong __Process([Pilot.Iec61131.NameVisible(false)][Pilot.Iec61131.VAR_INPUT("DINT")] int IN)
    {
      // The value returned for negative input has all 64 bits set.
      ulong res = unchecked((((ulong)(-1))));
      // The largest DINT, 2147483647, needs shifts up to 36, which stays within 64 bits.
      if (IN >= unchecked((((int)(0))))) {
        res = 0;
        ulong value = unchecked((((ulong)(IN))));
        int shift = 0;
        while (value != unchecked((((ulong)(0))))) {
          // Example: 2025 gives 5 | 2<<4 | 0<<8 | 2<<12 = 0x2025. Zero input leaves the result at
          // 0.
          res = unchecked(((ulong)(((ulong)(res | unchecked(((ulong)(value % unchecked((((ulong)(10)))))) << shift)))))); value /= unchecked((((ulong)(10)))); shift += 4;;
        }
      }
      return res;
    }
    /// <summary>
    /// Negative input leaves OUT with all 64 bits set and returns false.
    /// </summary>
    public static bool __Process_ENO(out ulong OUT, [Pilot.Iec61131.NameVisible(false)][Pilot.Iec61131.VAR_INPUT("DINT")] int IN)
    {
      OUT = unchecked((((ulong)(-1))));
      bool retval = (bool)(true);
      if (IN >= unchecked((((int)(0))))) {
        OUT = 0;
        ulong value = unchecked((((ulong)(IN))));
        int shift = 0;
        while (value != unchecked((((ulong)(0))))) {
          // The digit is widened to ulong before shifting, so offsets of 32 and above are kept
          // rather than masked.
          OUT = unchecked(((ulong)(((ulong)(OUT | unchecked(((ulong)(value % unchecked((((ulong)(10)))))) << shift)))))); value /= unchecked((((ulong)(10)))); shift += 4;;
        }
      }
      else {
        return (bool)(false);
      }
      return retval;
    }
  }
}
