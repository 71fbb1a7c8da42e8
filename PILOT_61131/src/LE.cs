/*
 * Compares two values of the same elementary type and reports whether the first is less than or
 * equal to the second, with one overload per type chosen by the argument types. __Process returns
 * that comparison. __Process_ENO stores it in OUT and returns a success flag. The flag is always
 * true for integer and BOOL operands and turns false for REAL or LREAL operands matching an
 * infinity or one specific NaN bit pattern. Nothing is stored between calls.
 */
using Pilot.Iec61131;
using System;
using System.Runtime;

namespace PILOT_61131
{
[FUNCTION("BOOL", IsInline = true)]
[Extensible(false)]
public static class LE 
{

  public static bool __Process([NameVisible(false)][VAR_INPUT("ANY_ELEMENTARY", true)] ref Any IN1, [NameVisible(false)][VAR_INPUT("ANY_ELEMENTARY", true)] ref Any IN2)
  {
      return false;
  }

  /// <summary>
  /// With true mapped to 1 and false to 0, only IN1 = true and IN2 = false returns false (1 &lt;=
  /// 0); equal inputs return true.
  /// </summary>
  public static Boolean __Process([NameVisible(false)][VAR_INPUT("BOOL", true)] Boolean IN1, [NameVisible(false)][VAR_INPUT("BOOl", true)] Boolean IN2)
  {
    return ((IN1? 1 : 0) <= (IN2? 1 : 0));
  }

  public static Boolean __Process([NameVisible(false)][VAR_INPUT("USINT", true)] Byte IN1, [NameVisible(false)][VAR_INPUT("USINT", true)] Byte IN2)
  {
    return IN1 <= IN2;
  }

  /// <summary>
  /// NaN on either side returns false, so for doubles this is not the negation of GT. With IN1 =
  /// NaN, both LE and GT give false.
  /// </summary>
  public static Boolean __Process([NameVisible(false)][VAR_INPUT("LREAL", true)] Double IN1, [NameVisible(false)][VAR_INPUT("LREAL", true)] Double IN2)
  {
    return IN1 <= IN2;
  }

  public static Boolean __Process([NameVisible(false)][VAR_INPUT("INT", true)] Int16 IN1, [NameVisible(false)][VAR_INPUT("INT", true)] Int16 IN2)
  {
    return IN1 <= IN2;
  }

  public static Boolean __Process([NameVisible(false)][VAR_INPUT("DINT", true)] Int32 IN1, [NameVisible(false)][VAR_INPUT("DINT", true)] Int32 IN2)
  {
    return IN1 <= IN2;
  }

  public static Boolean __Process([NameVisible(false)][VAR_INPUT("LINT", true)] Int64 IN1, [NameVisible(false)][VAR_INPUT("LINT", true)] Int64 IN2)
  {
    return IN1 <= IN2;
  }

  public static Boolean __Process([NameVisible(false)][VAR_INPUT("SINT", true)] SByte IN1, [NameVisible(false)][VAR_INPUT("SINT", true)] SByte IN2)
  {
    return IN1 <= IN2;
  }

  public static Boolean __Process([NameVisible(false)][VAR_INPUT("REAL", true)] Single IN1, [NameVisible(false)][VAR_INPUT("REAL", true)] Single IN2)
  {
    return IN1 <= IN2;
  }

  public static Boolean __Process([NameVisible(false)][VAR_INPUT("UINT", true)] UInt16 IN1, [NameVisible(false)][VAR_INPUT("UINT", true)] UInt16 IN2)
  {
    return IN1 <= IN2;
  }

  public static Boolean __Process([NameVisible(false)][VAR_INPUT("UDINT", true)] UInt32 IN1, [NameVisible(false)][VAR_INPUT("UDINT", true)] UInt32 IN2)
  {
    return IN1 <= IN2;
  }
  /// <summary>
  /// OUT receives the comparison and the return value is the success flag, which the BOOL and
  /// integer overloads always set to true.
  /// </summary>
  public static bool __Process_ENO(out bool OUT, [NameVisible(false)][VAR_INPUT("BOOL", true)] bool IN1, [NameVisible(false)][VAR_INPUT("BOOL", true)] bool IN2)
  {
    OUT = (IN1 ? 1 : 0) <= (IN2 ? 1 : 0);
    return true;
  }

  public static bool __Process_ENO(out bool OUT, [NameVisible(false)][VAR_INPUT("USINT", true)] byte IN1, [NameVisible(false)][VAR_INPUT("USINT", true)] byte IN2)
  {
    OUT = IN1 <= IN2;
    return true;
  }

  public static bool __Process_ENO(out bool OUT, [NameVisible(false)][VAR_INPUT("LREAL", true)] double IN1, [NameVisible(false)][VAR_INPUT("LREAL", true)] double IN2)
  {
    OUT = IN1 <= IN2;
    // The flag checks exact bit patterns for both operands: +infinity, -infinity and the NaN
    // 0xFFF8000000000000. For example, IN1 = 1.0 and IN2 = +infinity sets OUT to true but returns
    // false.
    ulong bits1 = (ulong)BitConverter.DoubleToInt64Bits(IN1);
    ulong bits2 = (ulong)BitConverter.DoubleToInt64Bits(IN2);
    return bits1 != 0x7FF0000000000000UL && bits1 != 0xFFF0000000000000UL && bits1 != 0xFFF8000000000000UL
        && bits2 != 0x7FF0000000000000UL && bits2 != 0xFFF0000000000000UL && bits2 != 0xFFF8000000000000UL;
  }

  public static bool __Process_ENO(out bool OUT, [NameVisible(false)][VAR_INPUT("INT", true)] short IN1, [NameVisible(false)][VAR_INPUT("INT", true)] short IN2)
  {
    OUT = IN1 <= IN2;
    return true;
  }

  public static bool __Process_ENO(out bool OUT, [NameVisible(false)][VAR_INPUT("DINT", true)] int IN1, [NameVisible(false)][VAR_INPUT("DINT", true)] int IN2)
  {
    OUT = IN1 <= IN2;
    return true;
  }

  public static bool __Process_ENO(out bool OUT, [NameVisible(false)][VAR_INPUT("LINT", true)] long IN1, [NameVisible(false)][VAR_INPUT("LINT", true)] long IN2)
  {
    OUT = IN1 <= IN2;
    return true;
  }

  public static bool __Process_ENO(out bool OUT, [NameVisible(false)][VAR_INPUT("SINT", true)] sbyte IN1, [NameVisible(false)][VAR_INPUT("SINT", true)] sbyte IN2)
  {
    OUT = IN1 <= IN2;
    return true;
  }

  public static bool __Process_ENO(out bool OUT, [NameVisible(false)][VAR_INPUT("REAL", true)] float IN1, [NameVisible(false)][VAR_INPUT("REAL", true)] float IN2)
  {
    OUT = IN1 <= IN2;
    // The sign-bit mask lets one test cover both infinities: -infinity 0xFF800000 becomes
    // 0x7F800000 and is rejected. 0xFFC00000 is compared unmasked as one NaN pattern.
    uint bits1 = (uint)BitConverter.SingleToInt32Bits(IN1);
    uint bits2 = (uint)BitConverter.SingleToInt32Bits(IN2);
    return (bits1 & 0x7FFFFFFFU) != 0x7F800000U && bits1 != 0xFFC00000U
        && (bits2 & 0x7FFFFFFFU) != 0x7F800000U && bits2 != 0xFFC00000U;
  }

  public static bool __Process_ENO(out bool OUT, [NameVisible(false)][VAR_INPUT("UINT", true)] ushort IN1, [NameVisible(false)][VAR_INPUT("UINT", true)] ushort IN2)
  {
    OUT = IN1 <= IN2;
    return true;
  }

  /// <summary>
  /// The operands are compared as unsigned. 4294967295 &lt;= 0 is false, whereas the same bits read
  /// as DINT would be -1 &lt;= 0, which is true.
  /// </summary>
  public static bool __Process_ENO(out bool OUT, [NameVisible(false)][VAR_INPUT("UDINT", true)] uint IN1, [NameVisible(false)][VAR_INPUT("UDINT", true)] uint IN2)
  {
    OUT = IN1 <= IN2;
    return true;
  }

}

}
