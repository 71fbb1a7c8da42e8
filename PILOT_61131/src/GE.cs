/*
 * Compares two values of the same elementary type and reports whether the first is greater than or
 * equal to the second. There is one overload per type, so overload resolution on the argument
 * types picks the comparison. __Process returns the comparison itself. __Process_ENO writes it to
 * OUT and returns a separate success flag. That flag is always true for integer and BOOL operands,
 * and for REAL and LREAL operands it is false when either input matches an infinity or one
 * specific NaN bit pattern. No state is kept, so calls need no order.
 */
using Pilot.Iec61131;
using System;
using System.Runtime;

namespace PILOT_61131
{
  [FUNCTION("BOOL", IsInline = true)]
  [Extensible(false)]
  public static class GE 
  {

    public static bool __Process([NameVisible(false)][VAR_INPUT("ANY_ELEMENTARY", true)] ref Any IN1, [NameVisible(false)][VAR_INPUT("ANY_ELEMENTARY", true)] ref Any IN2)
    {
        return false;
    }

    /// <summary>
    /// C# defines no ordering on bool, so each operand is first mapped to 1 for true and 0 for
    /// false. For example, IN1 = false and IN2 = true gives 0 &gt;= 1, which is false, and equal
    /// inputs always give true.
    /// </summary>
    public static Boolean __Process([NameVisible(false)][VAR_INPUT("BOOL", true)] Boolean IN1, [NameVisible(false)][VAR_INPUT("BOOl", true)] Boolean IN2)
    {
        return ((IN1? 1 : 0) >= (IN2? 1 : 0));
    }

    public static Boolean __Process([NameVisible(false)][VAR_INPUT("USINT", true)] Byte IN1, [NameVisible(false)][VAR_INPUT("USINT", true)] Byte IN2)
    {
        return (IN1 >= IN2);
    }

    /// <summary>
    /// Any comparison involving NaN is false in C#, so NaN in either operand yields false here with
    /// no separate signal; the matching _ENO overload adds a flag for some of these inputs.
    /// </summary>
    public static Boolean __Process([NameVisible(false)][VAR_INPUT("LREAL", true)] Double IN1, [NameVisible(false)][VAR_INPUT("LREAL", true)] Double IN2)
    {
        return (IN1 >= IN2);
    }

    public static Boolean __Process([NameVisible(false)][VAR_INPUT("INT", true)] Int16 IN1, [NameVisible(false)][VAR_INPUT("INT", true)] Int16 IN2)
    {
        return (IN1 >= IN2);
    }

    public static Boolean __Process([NameVisible(false)][VAR_INPUT("DINT", true)] Int32 IN1, [NameVisible(false)][VAR_INPUT("DINT", true)] Int32 IN2)
    {
        return (IN1 >= IN2);
    }

    public static Boolean __Process([NameVisible(false)][VAR_INPUT("LINT", true)] Int64 IN1, [NameVisible(false)][VAR_INPUT("LINT", true)] Int64 IN2)
    {
        return (IN1 >= IN2);
    }

    public static Boolean __Process([NameVisible(false)][VAR_INPUT("SINT", true)] SByte IN1, [NameVisible(false)][VAR_INPUT("SINT", true)] SByte IN2)
    {
        return (IN1 >= IN2);
    }

    public static Boolean __Process([NameVisible(false)][VAR_INPUT("REAL", true)] Single IN1, [NameVisible(false)][VAR_INPUT("REAL", true)] Single IN2)
    {
        return (IN1 >= IN2);
    }

    public static Boolean __Process([NameVisible(false)][VAR_INPUT("UINT", true)] UInt16 IN1, [NameVisible(false)][VAR_INPUT("UINT", true)] UInt16 IN2)
    {
        return (IN1 >= IN2);
    }

    public static Boolean __Process([NameVisible(false)][VAR_INPUT("UDINT", true)] UInt32 IN1, [NameVisible(false)][VAR_INPUT("UDINT", true)] UInt32 IN2)
    {
        return (IN1 >= IN2);
    }

    /// <summary>
    /// In the _ENO overloads the returned value is the success flag and the comparison goes to OUT.
    /// Integer and BOOL comparisons cannot fail, so these overloads return true.
    /// </summary>
    public static bool __Process_ENO(out bool OUT, [NameVisible(false)][VAR_INPUT("BOOL", true)] bool IN1, [NameVisible(false)][VAR_INPUT("BOOL", true)] bool IN2)
    {
      OUT = (IN1 ? 1 : 0) >= (IN2 ? 1 : 0);
      return true;
    }

    public static bool __Process_ENO(out bool OUT, [NameVisible(false)][VAR_INPUT("USINT", true)] byte IN1, [NameVisible(false)][VAR_INPUT("USINT", true)] byte IN2)
    {
      OUT = IN1 >= IN2;
      return true;
    }

    public static bool __Process_ENO(out bool OUT, [NameVisible(false)][VAR_INPUT("LREAL", true)] double IN1, [NameVisible(false)][VAR_INPUT("LREAL", true)] double IN2)
    {
      OUT = IN1 >= IN2;
      // Reading the raw IEEE 754 bits lets the check match exact patterns: positive infinity,
      // negative infinity, and the NaN with only the sign, exponent and top mantissa bits set. OUT
      // is assigned before the check, so it still holds IN1 >= IN2 when the flag is false. For
      // example, IN1 = +infinity and IN2 = 1.0 gives OUT true and a false return.
      ulong bits1 = (ulong)BitConverter.DoubleToInt64Bits(IN1);
      ulong bits2 = (ulong)BitConverter.DoubleToInt64Bits(IN2);
      return bits1 != 0x7FF0000000000000UL && bits1 != 0xFFF0000000000000UL && bits1 != 0xFFF8000000000000UL
          && bits2 != 0x7FF0000000000000UL && bits2 != 0xFFF0000000000000UL && bits2 != 0xFFF8000000000000UL;
    }

    public static bool __Process_ENO(out bool OUT, [NameVisible(false)][VAR_INPUT("INT", true)] short IN1, [NameVisible(false)][VAR_INPUT("INT", true)] short IN2)
    {
      OUT = IN1 >= IN2;
      return true;
    }

    public static bool __Process_ENO(out bool OUT, [NameVisible(false)][VAR_INPUT("DINT", true)] int IN1, [NameVisible(false)][VAR_INPUT("DINT", true)] int IN2)
    {
      OUT = IN1 >= IN2;
      return true;
    }

    public static bool __Process_ENO(out bool OUT, [NameVisible(false)][VAR_INPUT("LINT", true)] long IN1, [NameVisible(false)][VAR_INPUT("LINT", true)] long IN2)
    {
      OUT = IN1 >= IN2;
      return true;
    }

    public static bool __Process_ENO(out bool OUT, [NameVisible(false)][VAR_INPUT("SINT", true)] sbyte IN1, [NameVisible(false)][VAR_INPUT("SINT", true)] sbyte IN2)
    {
      OUT = IN1 >= IN2;
      return true;
    }

    public static bool __Process_ENO(out bool OUT, [NameVisible(false)][VAR_INPUT("REAL", true)] float IN1, [NameVisible(false)][VAR_INPUT("REAL", true)] float IN2)
    {
      OUT = IN1 >= IN2;
      // Masking off the sign bit with 0x7FFFFFFF lets one comparison reject both positive and
      // negative infinity. 0xFFC00000 is matched unmasked as a single NaN pattern.
      uint bits1 = (uint)BitConverter.SingleToInt32Bits(IN1);
      uint bits2 = (uint)BitConverter.SingleToInt32Bits(IN2);
      return (bits1 & 0x7FFFFFFFU) != 0x7F800000U && bits1 != 0xFFC00000U
          && (bits2 & 0x7FFFFFFFU) != 0x7F800000U && bits2 != 0xFFC00000U;
    }

    public static bool __Process_ENO(out bool OUT, [NameVisible(false)][VAR_INPUT("UINT", true)] ushort IN1, [NameVisible(false)][VAR_INPUT("UINT", true)] ushort IN2)
    {
      OUT = IN1 >= IN2;
      return true;
    }

    public static bool __Process_ENO(out bool OUT, [NameVisible(false)][VAR_INPUT("UDINT", true)] uint IN1, [NameVisible(false)][VAR_INPUT("UDINT", true)] uint IN2)
    {
      OUT = IN1 >= IN2;
      return true;
    }

  }

}
