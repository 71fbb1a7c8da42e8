/*
 * Implements a less-than comparison for IEC 61131 elementary types as static overloads, one per C#
 * primitive type, each tagged with the IEC type name of its inputs. Each __Process form returns
 * whether IN1 is less than IN2. Each __Process_ENO form writes the same result to OUT and returns
 * an enable-out flag. That flag is true for the integer and BOOL forms. The REAL and LREAL forms
 * clear it when either input has one of three exact IEEE 754 bit patterns. No state is shared, so
 * the overloads can be called in any order.
 */
using System;
using Pilot.Iec61131;

namespace PILOT_61131
{
    [FUNCTION("BOOL", IsInline = true)]
    [Extensible(false)]
    public static class LT
    {
        /// <summary>
        /// The generic ANY_ELEMENTARY form reads neither argument and returns false for any input.
        /// </summary>
        public static bool __Process([VAR_INPUT("ANY_ELEMENTARY", true), NameVisible(false)] ref Any IN1, [VAR_INPUT("ANY_ELEMENTARY", true), NameVisible(false)] ref Any IN2)
        {
            return false;
        }
        public static bool __Process([VAR_INPUT("BOOL", true), NameVisible(false)] bool IN1, [VAR_INPUT("BOOl", true), NameVisible(false)] bool IN2)
        {
            // C# gives bool no ordering, so false maps to 0 and true to 1; only IN1 = false with
            // IN2 = true gives true.
            return (IN1 ? 1 : 0) < (IN2 ? 1 : 0);
        }
        public static bool __Process([VAR_INPUT("USINT", true), NameVisible(false)] byte IN1, [VAR_INPUT("USINT", true), NameVisible(false)] byte IN2)
        {
            // byte operands are promoted to int for the comparison, so no wraparound can affect
            // it; the same holds for the other narrow integer overloads.
            return IN1 < IN2;
        }
        public static bool __Process([VAR_INPUT("LREAL", true), NameVisible(false)] double IN1, [VAR_INPUT("LREAL", true), NameVisible(false)] double IN2)
        {
            // This is an IEEE comparison: if either input is NaN the result is false, so LT(NaN,
            // 1.0) and LT(1.0, NaN) both give false.
            return IN1 < IN2;
        }
        public static bool __Process([VAR_INPUT("INT", true), NameVisible(false)] short IN1, [VAR_INPUT("INT", true), NameVisible(false)] short IN2)
        {
            return IN1 < IN2;
        }
        public static bool __Process([VAR_INPUT("DINT", true), NameVisible(false)] int IN1, [VAR_INPUT("DINT", true), NameVisible(false)] int IN2)
        {
            return IN1 < IN2;
        }
        public static bool __Process([VAR_INPUT("LINT", true), NameVisible(false)] long IN1, [VAR_INPUT("LINT", true), NameVisible(false)] long IN2)
        {
            return IN1 < IN2;
        }
        public static bool __Process([VAR_INPUT("SINT", true), NameVisible(false)] sbyte IN1, [VAR_INPUT("SINT", true), NameVisible(false)] sbyte IN2)
        {
            return IN1 < IN2;
        }
        public static bool __Process([VAR_INPUT("REAL", true), NameVisible(false)] float IN1, [VAR_INPUT("REAL", true), NameVisible(false)] float IN2)
        {
            return IN1 < IN2;
        }
        public static bool __Process([VAR_INPUT("UINT", true), NameVisible(false)] ushort IN1, [VAR_INPUT("UINT", true), NameVisible(false)] ushort IN2)
        {
            return IN1 < IN2;
        }
        public static bool __Process([VAR_INPUT("UDINT", true), NameVisible(false)] uint IN1, [VAR_INPUT("UDINT", true), NameVisible(false)] uint IN2)
        {
            return IN1 < IN2;
        }

        /// <summary>
        /// Uses the same 0/1 mapping as the BOOL __Process form; comparing 0 and 1 cannot fail, so
        /// ENO is true.
        /// </summary>
        public static bool __Process_ENO(out bool OUT, [VAR_INPUT("BOOL", true), NameVisible(false)] bool IN1, [VAR_INPUT("BOOL", true), NameVisible(false)] bool IN2)
        {
            OUT = (IN1 ? 1 : 0) < (IN2 ? 1 : 0);
            return true;
        }
        public static bool __Process_ENO(out bool OUT, [VAR_INPUT("USINT", true), NameVisible(false)] byte IN1, [VAR_INPUT("USINT", true), NameVisible(false)] byte IN2)
        {
            OUT = IN1 < IN2;
            return true;
        }
        public static bool __Process_ENO(out bool OUT, [VAR_INPUT("LREAL", true), NameVisible(false)] double IN1, [VAR_INPUT("LREAL", true), NameVisible(false)] double IN2)
        {
            // OUT is assigned before the input check, so it holds the comparison result even when
            // ENO comes back false.
            OUT = IN1 < IN2;
            // ENO is false when the bits of either input equal positive infinity
            // (0x7FF0000000000000), negative infinity (0xFFF0000000000000) or the NaN pattern
            // 0xFFF8000000000000, compared as exact 64-bit values. Example: IN1 =
            // double.PositiveInfinity and IN2 = 1.0 give OUT false and ENO false.
            return !((ulong) BitConverter.DoubleToInt64Bits(IN1) == 0x7FF0000000000000 ||
                     (ulong) BitConverter.DoubleToInt64Bits(IN1) == 0xFFF0000000000000 ||
                     (ulong) BitConverter.DoubleToInt64Bits(IN1) == 0xFFF8000000000000 ||
                     (ulong) BitConverter.DoubleToInt64Bits(IN2) == 0x7FF0000000000000 ||
                     (ulong) BitConverter.DoubleToInt64Bits(IN2) == 0xFFF0000000000000 ||
                     (ulong) BitConverter.DoubleToInt64Bits(IN2) == 0xFFF8000000000000);
        }
        public static bool __Process_ENO(out bool OUT, [VAR_INPUT("INT", true), NameVisible(false)] short IN1, [VAR_INPUT("INT", true), NameVisible(false)] short IN2)
        {
            OUT = IN1 < IN2;
            return true;
        }
        public static bool __Process_ENO(out bool OUT, [VAR_INPUT("DINT", true), NameVisible(false)] int IN1, [VAR_INPUT("DINT", true), NameVisible(false)] int IN2)
        {
            OUT = IN1 < IN2;
            return true;
        }
        public static bool __Process_ENO(out bool OUT, [VAR_INPUT("LINT", true), NameVisible(false)] long IN1, [VAR_INPUT("LINT", true), NameVisible(false)] long IN2)
        {
            OUT = IN1 < IN2;
            return true;
        }
        public static bool __Process_ENO(out bool OUT, [VAR_INPUT("SINT", true), NameVisible(false)] sbyte IN1, [VAR_INPUT("SINT", true), NameVisible(false)] sbyte IN2)
        {
            OUT = IN1 < IN2;
            return true;
        }
        public static bool __Process_ENO(out bool OUT, [VAR_INPUT("REAL", true), NameVisible(false)] float IN1, [VAR_INPUT("REAL", true), NameVisible(false)] float IN2)
        {
            OUT = IN1 < IN2;
            // This is the single-precision counterpart of the LREAL check, testing both inputs
            // against positive infinity 0x7F800000, negative infinity 0xFF800000 and the NaN
            // 0xFFC00000. Example: IN1 = -1.0f and IN2 = float.NegativeInfinity give OUT false and
            // ENO false.
            return !((uint) BitConverter.SingleToInt32Bits(IN1) == 0x7F800000 ||
                     (uint) BitConverter.SingleToInt32Bits(IN1) == 0xFF800000 ||
                     (uint) BitConverter.SingleToInt32Bits(IN1) == 0xFFC00000 ||
                     (uint) BitConverter.SingleToInt32Bits(IN2) == 0x7F800000 ||
                     (uint) BitConverter.SingleToInt32Bits(IN2) == 0xFF800000 ||
                     (uint) BitConverter.SingleToInt32Bits(IN2) == 0xFFC00000);
        }
        public static bool __Process_ENO(out bool OUT, [VAR_INPUT("UINT", true), NameVisible(false)] ushort IN1, [VAR_INPUT("UINT", true), NameVisible(false)] ushort IN2)
        {
            OUT = IN1 < IN2;
            return true;
        }
        public static bool __Process_ENO(out bool OUT, [VAR_INPUT("UDINT", true), NameVisible(false)] uint IN1, [VAR_INPUT("UDINT", true), NameVisible(false)] uint IN2)
        {
            OUT = IN1 < IN2;
            return true;
        }
    }
}
