/*
 * Decodes a packed BCD DWORD into a LINT, one decimal digit per nibble from the low end. __Process
 * returns -1 on a nibble above 9 and otherwise accepts the value if it is at most 2147483647.
 * __Process_ENO returns false on a bad nibble and widens any fully decoded value into OUT.
 */
namespace PILOT_61131
{
  [Pilot.Iec61131.FUNCTION("LINT")]
  public class D_BCD_TO_LINT
  {
    public static long __Process([Pilot.Iec61131.NameVisible(false)][Pilot.Iec61131.VAR_INPUT("DWORD")] uint IN)
    {
      long l1;
      var res = unchecked((long)(((l1 = -1))));
      uint val = unchecked((((uint)(0))));
      uint nibble = unchecked((((uint)(0))));
      uint tens = unchecked((((uint)(1))));
      // A fully valid DWORD has eight digit nibbles and decodes to at most 99999999. Example:
      // 0x99999999 gives 99999999.
      while (IN != unchecked((((uint)(0))))) {
        nibble = unchecked(((uint)(((uint)(IN & unchecked((uint)(15)))))));
        if (nibble > unchecked((((uint)(9))))) {
          // -1, held in l1, is the error result.
          return l1;
        }
        val += unchecked((((uint)(nibble * tens))));
        tens *= unchecked((((uint)(10))));
        IN >>= 4;
      }
      if (val <= unchecked((((uint)(2147483647))))) {
        res = unchecked((((long)(val))));
      }
      return res;
    }
    #pragma warning disable CS0162, NAA0104
    public static unsafe bool __Process_ENO(out long OUT, [Pilot.Iec61131.NameVisible(false)][Pilot.Iec61131.VAR_INPUT("DWORD")] uint IN)
    {
      long l1;
      OUT = unchecked((long)(((l1 = -1))));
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
      // OUT remains -1 when the loop was left early on an invalid nibble.
      if (retval) {
        OUT = unchecked((((long)(val))));
      }
      return retval;
    }
    #pragma warning restore CS0162, NAA0104
  }
}
