/*
 * Decodes a packed BCD DWORD into a SINT, accepting only results up to 127. Nibbles are read from
 * the low end and weighted by powers of ten. A nibble above 9 or a value above 127 makes __Process
 * return -1. __Process_ENO sends both cases through one exit that sets OUT to -1 and returns
 * false.
 */
namespace PILOT_61131
{
  [Pilot.Iec61131.FUNCTION("SINT")]
  public class D_BCD_TO_SINT
  {
    public static sbyte __Process([Pilot.Iec61131.NameVisible(false)][Pilot.Iec61131.VAR_INPUT("DWORD")] uint IN)
    {
      sbyte l1;
      var res = unchecked((sbyte)(((l1 = -1))));
      uint val = unchecked((((uint)(0))));
      uint nibble = unchecked((((uint)(0))));
      uint tens = unchecked((((uint)(1))));
      while (IN != unchecked((((uint)(0))))) {
        nibble = unchecked(((uint)(((uint)(IN & unchecked((uint)(15)))))));
        if (nibble > unchecked((((uint)(9))))) {
          // l1 holds -1, returned when a nibble above 9 is seen.
          return l1;
        }
        val += unchecked((((uint)(nibble * tens))));
        tens *= unchecked((((uint)(10))));
        IN >>= 4;
      }
      // Example: 0x128 decodes to 128, which is above 127, so -1 is returned.
      if (val <= unchecked((((uint)(127))))) {
        res = unchecked((((sbyte)(val))));
      }
      return res;
    }
    #pragma warning disable CS0162, NAA0104
    public static unsafe bool __Process_ENO(out sbyte OUT, [Pilot.Iec61131.NameVisible(false)][Pilot.Iec61131.VAR_INPUT("DWORD")] uint IN)
    {
      sbyte l1;
      OUT = unchecked((sbyte)(((l1 = -1))));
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
      // Both conditions are needed. For 0x1F3 the loop reads 3, then breaks at nibble 15, leaving
      // val = 3 ≤ 127 even though the input is invalid.
      if (val <= unchecked((((uint)(127)))) && retval) {
        OUT = unchecked((((sbyte)(val))));
        return retval;
      }
      // This is the shared failure path for a bad nibble and for a value above 127.
      OUT = unchecked((((sbyte)(l1))));
      return (bool)(false);
    }
    #pragma warning restore CS0162, NAA0104
  }
}
