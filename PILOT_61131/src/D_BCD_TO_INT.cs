/*
 * Decodes a packed BCD DWORD into an INT. Each nibble is weighted by a power of ten from the low
 * end. The result must also fit the INT range up to 32767. An invalid nibble or a value too large
 * gives -1 from __Process, and gives false with OUT at -1 from __Process_ENO.
 */
namespace PILOT_61131
{
  [Pilot.Iec61131.FUNCTION("INT")]
  public class D_BCD_TO_INT
  {
    public static short __Process([Pilot.Iec61131.NameVisible(false)][Pilot.Iec61131.VAR_INPUT("DWORD")] uint IN)
    {
      short l1;
      var res = unchecked((short)(((l1 = -1))));
      uint val = unchecked((((uint)(0))));
      uint nibble = unchecked((((uint)(0))));
      uint tens = unchecked((((uint)(1))));
      // Example: 0x32767 decodes to 32767, the largest accepted value.
      while (IN != unchecked((((uint)(0))))) {
        nibble = unchecked(((uint)(((uint)(IN & unchecked((uint)(15)))))));
        if (nibble > unchecked((((uint)(9))))) {
          // l1 carries the -1 error result.
          return l1;
        }
        val += unchecked((((uint)(nibble * tens))));
        tens *= unchecked((((uint)(10))));
        IN >>= 4;
      }
      // Example: 0x40000 decodes to 40000, which fails this test, so res keeps -1.
      if (val <= unchecked((((uint)(32767))))) {
        res = unchecked((((short)(val))));
      }
      return res;
    }
    #pragma warning disable CS0162, NAA0104
    public static unsafe bool __Process_ENO(out short OUT, [Pilot.Iec61131.NameVisible(false)][Pilot.Iec61131.VAR_INPUT("DWORD")] uint IN)
    {
      short l1;
      OUT = unchecked((short)(((l1 = -1))));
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
      // Either failure clears retval, and OUT then stays at the -1 set on entry.
      if (val > unchecked((((uint)(32767)))))
        retval = (bool)(false);
      if (retval) {
        OUT = unchecked((((short)(val))));
      }
      return retval;
    }
    #pragma warning restore CS0162, NAA0104
  }
}
