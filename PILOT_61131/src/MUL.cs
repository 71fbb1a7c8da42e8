/*
 * Multiplies two numeric IEC 61131 values through static overloads keyed by C# primitive type. The
 * __Process forms return the product narrowed to the input type, keeping only the low bits on
 * overflow. The integer __Process_ENO forms compute the product in a wider type and write the
 * narrowed value to MUL. They return ENO false when the wide product lies outside the target
 * range. The REAL and LREAL forms instead clear ENO when the product or either input has one of
 * three exact IEEE 754 infinity or NaN bit patterns.
 */
using System;

namespace PILOT_61131
{
    using Pilot.Iec61131;

    [FUNCTION("ANY_NUM", IsInline = true)]
    [Extensible(true)]
    public static class MUL
    {
        /// <summary>
        /// byte * byte is computed in int and cast back, so 200 * 2 = 400 becomes 144 (400 - 256).
        /// </summary>
        public static byte __Process([VAR_INPUT("USINT", true), NameVisible(false)] byte IN1, [VAR_INPUT("USINT", true), NameVisible(false)] byte IN2) => (byte) (IN1 * IN2);
        public static double __Process([VAR_INPUT("LREAL", true), NameVisible(false)] double IN1, [VAR_INPUT("LREAL", true), NameVisible(false)] double IN2) => IN1 * IN2;
        public static short __Process([VAR_INPUT("INT", true), NameVisible(false)] short IN1, [VAR_INPUT("INT", true), NameVisible(false)] short IN2)=> (short) (IN1 * IN2);
        /// <summary>
        /// In an unchecked context the int product wraps, e.g. int.MaxValue * 2 gives -2.
        /// </summary>
        public static int __Process([VAR_INPUT("DINT", true), NameVisible(false)] int IN1, [VAR_INPUT("DINT", true), NameVisible(false)] int IN2) => IN1 * IN2;
        public static long __Process([VAR_INPUT("LINT", true), NameVisible(false)] long IN1, [VAR_INPUT("LINT", true), NameVisible(false)] long IN2) => IN1 * IN2;
        public static sbyte __Process([VAR_INPUT("SINT", true), NameVisible(false)] sbyte IN1, [VAR_INPUT("SINT", true), NameVisible(false)] sbyte IN2) => (sbyte) (IN1 * IN2);
        public static float __Process([VAR_INPUT("REAL", true), NameVisible(false)] float IN1, [VAR_INPUT("REAL", true), NameVisible(false)] float IN2) => IN1 * IN2;
        public static ushort __Process([VAR_INPUT("UINT", true), NameVisible(false)] ushort IN1, [VAR_INPUT("UINT", true), NameVisible(false)] ushort IN2) => (ushort) (IN1 * IN2);
        public static uint __Process([VAR_INPUT("UDINT", true), NameVisible(false)] uint IN1, [VAR_INPUT("UDINT", true), NameVisible(false)] uint IN2) => (IN1 * IN2);

        public static void __Process(ref Any MUL, [VAR_INPUT("ANY_NUM", true), NameVisible(false)] ref Any IN1, [VAR_INPUT("ANY_NUM", true), NameVisible(false)] ref Any IN2) {}
        
        public static bool __Process_ENO(out byte MUL, [VAR_INPUT("USINT", true), NameVisible(false)] byte IN1, [VAR_INPUT("USINT", true), NameVisible(false)] byte IN2)
        {
            // Example: 16 * 16 = 256 is stored as 0 with ENO false, while 15 * 17 = 255 fits and
            // gives ENO true.
            int result = (IN1 * IN2);
            MUL = (byte) result;
            return !(result > 0xFF);
        }
        
        public static bool __Process_ENO(out double MUL, [VAR_INPUT("LREAL", true), NameVisible(false)] double IN1, [VAR_INPUT("LREAL", true), NameVisible(false)] double IN2)
        {
            MUL = IN1 * IN2;
            // Both inputs and the product are checked, so a product that overflows to infinity,
            // such as 1e200 * 1e200, clears ENO even though both inputs are finite.
            return  !((ulong) BitConverter.DoubleToInt64Bits(MUL)    == 0x7FF0000000000000 ||
                      (ulong) BitConverter.DoubleToInt64Bits(MUL)    == 0xFFF0000000000000 ||
                      (ulong) BitConverter.DoubleToInt64Bits(MUL)    == 0xFFF8000000000000 ||
                      (ulong) BitConverter.DoubleToInt64Bits(IN1)    == 0x7FF0000000000000 ||
                      (ulong) BitConverter.DoubleToInt64Bits(IN1)    == 0xFFF0000000000000 ||
                      (ulong) BitConverter.DoubleToInt64Bits(IN1)    == 0xFFF8000000000000 ||
                      (ulong) BitConverter.DoubleToInt64Bits(IN2)    == 0x7FF0000000000000 ||
                      (ulong) BitConverter.DoubleToInt64Bits(IN2)    == 0xFFF0000000000000 ||
                      (ulong) BitConverter.DoubleToInt64Bits(IN2)    == 0xFFF8000000000000);
        }
        
        public static bool __Process_ENO(out short MUL, [VAR_INPUT("INT", true), NameVisible(false)] short IN1, [VAR_INPUT("INT", true), NameVisible(false)] short IN2)
        {
            // The short product is computed in int, where it always fits (at most 32768 squared),
            // and is then widened. Example: 200 * 200 = 40000 exceeds 32767, so MUL becomes -25536
            // and ENO is false.
            long result = (IN1 * IN2);
            MUL = (short) result;
            return !(result > short.MaxValue ||
                     result < short.MinValue);
        }

        public static bool __Process_ENO(out int MUL, [VAR_INPUT("DINT", true), NameVisible(false)] int IN1, [VAR_INPUT("DINT", true), NameVisible(false)] int IN2)
        {
            // IN1 is widened before the multiply, so the product of any two ints fits in long and
            // the range test sees the true value.
            long result = ((long) IN1 * IN2);
            MUL = (int) result;
            return !(result < int.MinValue ||
                     result > int.MaxValue);
        }

        public static bool __Process_ENO(out long MUL, [VAR_INPUT("LINT", true), NameVisible(false)] long IN1, [VAR_INPUT("LINT", true), NameVisible(false)] long IN2)
        {
            // MUL keeps the wrapped long product, while the range test uses a double product that
            // cannot overflow for long inputs. Example: long.MaxValue * 2 gives MUL = -2 and a
            // double near 1.8e19, so ENO is false.
            MUL = IN1 * IN2;
            double result = ((double) IN1 * IN2);

            return !(result > 9223372036854775807 ||
                     result < -9223372036854775808);
        }

        public static bool __Process_ENO(out sbyte MUL, [VAR_INPUT("SINT", true), NameVisible(false)] sbyte IN1, [VAR_INPUT("SINT", true), NameVisible(false)] sbyte IN2)
        {
            // Example: -128 * -1 = 128 is stored as -128, and ENO is false.
            int result = (IN1 * IN2);
            MUL = (sbyte) result;
            return !(result > sbyte.MaxValue ||
                     result < sbyte.MinValue);
        }

        public static bool __Process_ENO(out float MUL, [VAR_INPUT("REAL", true), NameVisible(false)] float IN1, [VAR_INPUT("REAL", true), NameVisible(false)] float IN2)
        {
            MUL = IN1 * IN2;
            // This is the same check as LREAL, using the 32-bit patterns for positive infinity,
            // negative infinity and the NaN 0xFFC00000.
            return  !((uint) BitConverter.SingleToInt32Bits(MUL)    == 0x7F800000 ||
                      (uint) BitConverter.SingleToInt32Bits(MUL)    == 0xFF800000 ||
                      (uint) BitConverter.SingleToInt32Bits(MUL)    == 0xFFC00000 ||
                      (uint) BitConverter.SingleToInt32Bits(IN1)    == 0x7F800000 ||
                      (uint) BitConverter.SingleToInt32Bits(IN1)    == 0xFF800000 ||
                      (uint) BitConverter.SingleToInt32Bits(IN1)    == 0xFFC00000 ||
                      (uint) BitConverter.SingleToInt32Bits(IN2)    == 0x7F800000 ||
                      (uint) BitConverter.SingleToInt32Bits(IN2)    == 0xFF800000 ||
                      (uint) BitConverter.SingleToInt32Bits(IN2)    == 0xFFC00000);
        }

        public static bool __Process_ENO(out ushort MUL, [VAR_INPUT("UINT", true), NameVisible(false)] ushort IN1, [VAR_INPUT("UINT", true), NameVisible(false)] ushort IN2)
        {
            // Widened to uint: 65535 squared, about 4.29e9, fits and fails the range test.
            uint result = ((uint) IN1 * IN2);
            // Only the low 16 bits are kept: 300 * 300 = 90000 is stored as 24464, and ENO is
            // false.
            MUL = (ushort) result;
            return !(result > 65535);
        }

        public static bool __Process_ENO(out uint MUL, [VAR_INPUT("UDINT", true), NameVisible(false)] uint IN1, [VAR_INPUT("UDINT", true), NameVisible(false)] uint IN2)
        {
            // Any two uint values multiply to at most (2^32 - 1) squared, which fits in ulong, so
            // the range test is exact.
            ulong result = ((ulong) IN1 * IN2);
            MUL = (uint) result;
            return !(result > uint.MaxValue);
        }
    }
}
