/*
 * Converts a packed BCD byte into a SINT. The low nibble is the units digit and the high nibble is
 * the tens digit. A nibble above 9 yields -1 from __Process. The same input makes __Process_ENO
 * return false with OUT left at -1.
 */
namespace PILOT_61131
{
  [Pilot.Iec61131.FUNCTION("SINT")]
  public class B_BCD_TO_SINT
  {
    public static sbyte __Process([Pilot.Iec61131.NameVisible(false)][Pilot.Iec61131.VAR_INPUT("BYTE")] byte IN)
    {
      sbyte l1;
      var res = unchecked((sbyte)(((l1 = -1))));
      byte val = unchecked((((byte)(0))));
      byte nibble = unchecked((((byte)(0))));
      byte tens = unchecked((((byte)(1))));
      // The decoded value is at most 99, within the SINT range up to 127, so the final cast never
      // wraps. Example: 0x31 gives 1 + 30 = 31.
      while (IN != unchecked((((byte)(0))))) {
        nibble = unchecked(((byte)(((byte)(IN & unchecked((byte)(15)))))));
        if (nibble > unchecked((((byte)(9))))) {
          // l1 holds -1, the error result.
          return l1;
        }
        val += unchecked((((byte)(nibble * tens))));
        tens *= unchecked((((byte)(10))));
        IN >>= 4;
      }
      res = unchecked((((sbyte)(val))));
      return res;
    }
    #pragma warning disable CS0162, NAA0104
    public static unsafe bool __Process_ENO(out sbyte OUT, [Pilot.Iec61131.NameVisible(false)][Pilot.Iec61131.VAR_INPUT("BYTE")] byte IN)
    {
      sbyte l1;
      OUT = unchecked((sbyte)(((l1 = -1))));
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
      // OUT keeps -1 when the loop stopped on a bad nibble.
      if (retval) {
        OUT = unchecked((((sbyte)(val))));
      }
      return retval;
    }
    #pragma warning restore CS0162, NAA0104
  }
}
