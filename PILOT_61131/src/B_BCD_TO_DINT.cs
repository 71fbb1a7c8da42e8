/*
 * Decodes a two-digit packed BCD byte into a DINT. Each nibble is one decimal digit, units in the
 * low nibble. __Process returns -1 for a nibble above 9. __Process_ENO reports that case by
 * returning false, with OUT left at -1.
 */
namespace PILOT_61131
{
  [Pilot.Iec61131.FUNCTION("DINT")]
  public class B_BCD_TO_DINT
  {
    public static int __Process([Pilot.Iec61131.NameVisible(false)][Pilot.Iec61131.VAR_INPUT("BYTE")] byte IN)
    {
      int l1;
      var res = unchecked((int)(((l1 = -1))));
      byte val = unchecked((((byte)(0))));
      byte nibble = unchecked((((byte)(0))));
      byte tens = unchecked((((byte)(1))));
      // A byte has two nibbles, so tens reaches at most 100 and val at most 99, both within a
      // byte. Example: 0x42 gives 2 + 4*10 = 42.
      while (IN != unchecked((((byte)(0))))) {
        nibble = unchecked(((byte)(((byte)(IN & unchecked((byte)(15)))))));
        if (nibble > unchecked((((byte)(9))))) {
          // Example: 0x1A has low nibble 10, so -1 is returned immediately.
          return l1;
        }
        val += unchecked((((byte)(nibble * tens))));
        tens *= unchecked((((byte)(10))));
        IN >>= 4;
      }
      res = unchecked((((int)(val))));
      return res;
    }
    #pragma warning disable CS0162, NAA0104
    public static unsafe bool __Process_ENO(out int OUT, [Pilot.Iec61131.NameVisible(false)][Pilot.Iec61131.VAR_INPUT("BYTE")] byte IN)
    {
      int l1;
      OUT = unchecked((int)(((l1 = -1))));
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
      // OUT is only overwritten on success, so a bad nibble leaves the -1 assigned at entry.
      if (retval) {
        OUT = unchecked((((int)(val))));
      }
      return retval;
    }
    #pragma warning restore CS0162, NAA0104
  }
}
