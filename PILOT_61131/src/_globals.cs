/*
 * Provides IEC 61131 style absolute value, addition and division, plus time variants, as static
 * overloads with one per elementary type, and tags each input with the IEC type name it accepts.
 * Each function class pairs plain __Process overloads, which return the raw C# result, with
 * __Process_ENO overloads. The ENO overloads write the result to an out parameter and return a
 * flag that is false on overflow, on a zero divisor, or when an operand or result is infinite or
 * has a listed NaN bit pattern. When that flag is false they still write a value: the wrapped
 * result, or IN1 passed through. Floating forms test the IEEE 754 bits by reinterpreting them
 * through unsafe pointer casts. The obsolete time classes sit beside their replacements, and
 * DIV_TIME forwards to DIV_T_R.
 */
using System;
using Pilot.Iec61131;

namespace PILOT_61131
{
    /// <summary>
    /// ABS returns unsigned inputs unchanged and negates negative signed and floating inputs. The
    /// plain overloads do no range check, so short.MinValue comes back as short.MinValue: -(-32768)
    /// is computed as int 32768 and cast back to -32768.
    /// </summary>
    [FUNCTION("ANY_NUM")]
    public class ABS
    {
        public static byte __Process([NameVisible(false)] [VAR_INPUT("USINT", true)] byte IN1) => IN1;
        public static double __Process([NameVisible(false)] [VAR_INPUT("LREAL", true)] double IN1) => IN1 < 0 ? -IN1 : IN1;
        public static short __Process([NameVisible(false)] [VAR_INPUT("INT", true)] short IN1) => IN1 < 0 ? (short)-IN1 : IN1;
        public static int __Process([NameVisible(false)] [VAR_INPUT("DINT", true)] int IN1) => IN1 < 0 ? -IN1 : IN1;
        public static long __Process([NameVisible(false)] [VAR_INPUT("LINT", true)] long IN1) => IN1 < 0 ? -IN1 : IN1;
        public static sbyte __Process([NameVisible(false)] [VAR_INPUT("SINT", true)] sbyte IN1) => IN1 < 0 ? (sbyte)-IN1 : IN1;
        public static float __Process([NameVisible(false)] [VAR_INPUT("REAL", true)] float IN1) => IN1 < 0 ? (float)-IN1 : IN1;
        public static ushort __Process([NameVisible(false)] [VAR_INPUT("UINT", true)] ushort IN1) => IN1;
        public static uint __Process([NameVisible(false)] [VAR_INPUT("UDINT", true)] uint IN1) => IN1;
        public static void __Process(ref Any ABS, [NameVisible(false)] [VAR_INPUT("ANY_NUM", true)] ref Any IN1) { }

        /// <summary>
        /// Unsigned inputs are already non-negative, so the value passes straight through and ENO
        /// is always true.
        /// </summary>
        public static bool __Process_ENO(out byte ABS, [NameVisible(false)] [VAR_INPUT("USINT", true)] byte IN1)
        {
            byte tempVar;

            tempVar = IN1;

            ABS = tempVar;
            return true;
        }
        /// <summary>
        /// ENO is false when IN1 has one of three exact bit patterns, and the magnitude is still
        /// written to ABS before returning.
        /// </summary>
        public static bool __Process_ENO(out double ABS, [NameVisible(false)] [VAR_INPUT("LREAL", true)] double IN1)
        {
            double tempVar;

            if (IN1 >= 0)
            {
                tempVar = IN1;
            }
            else
            {
                tempVar = -IN1;
            }

            unsafe
            {
                // The shifts build the patterns: 0x7FF << 52 is 0x7FF0000000000000 (+infinity),
                // 0xFFF << 52 is 0xFFF0000000000000 (-infinity), and 0xFFF8 << 48 is
                // 0xFFF8000000000000, a NaN. The comparison is by equality, so a NaN with any
                // other bits gives true.
                ulong u64BitPtr_=(ulong)*(long*)(&IN1);if (u64BitPtr_ == (ulong)0x7FF <<((sizeof(double)* 8) - 1 - 11)) {ABS = tempVar;return false;}
                if (u64BitPtr_ == (ulong)0xFFF <<((sizeof(double)* 8) - 1 - 11)) {ABS = tempVar;return false;}
                if (u64BitPtr_ == (ulong)0xFFF8 <<((sizeof(double)* 8) - 1 - 11 - 4)) {ABS = tempVar;return false;}
            }

            ABS = tempVar;
            return true;
        }
        /// <summary>
        /// The magnitude of Int16.MinValue (32768) does not fit a short, so ENO is false for that
        /// single input, and ABS then holds -32768.
        /// </summary>
        public static bool __Process_ENO(out short ABS, [NameVisible(false)] [VAR_INPUT("INT", true)] short IN1)
        {
            short tempVar;

            if (IN1 >= 0)
            {
                tempVar = IN1;
            }
            else
            {
                tempVar = (short)(-IN1);
            }
            // The flag is computed from IN1 and not from the result, because MinValue is the only
            // input without a positive counterpart.
            bool tempVar_ = (IN1 != Int16.MinValue);
            ABS = tempVar;
            return tempVar_;
        }
        /// <summary>
        /// For Int32.MinValue the negation wraps back to Int32.MinValue in an unchecked context and
        /// ENO is false; every other input yields its exact magnitude with ENO true.
        /// </summary>
        public static bool __Process_ENO(out int ABS, [NameVisible(false)] [VAR_INPUT("DINT", true)] int IN1)
        {
            int tempVar;

            if (IN1 >= 0)
            {
                tempVar = IN1;
            }
            else
            {
                tempVar = -IN1;
            }
            bool tempVar_ = (IN1 != Int32.MinValue);
            ABS = tempVar;
            return tempVar_;
        }
        /// <summary>
        /// Same rule as the DINT form, with Int64.MinValue the single input that makes ENO false.
        /// </summary>
        public static bool __Process_ENO(out long ABS, [NameVisible(false)] [VAR_INPUT("LINT", true)] long IN1)
        {
            long tempVar;

            if (IN1 >= 0)
            {
                tempVar = IN1;
            }
            else
            {
                tempVar = -IN1;
            }
            bool tempVar_ = (IN1 != Int64.MinValue);
            ABS = tempVar;
            return tempVar_;
        }
        /// <summary>
        /// Same rule for SINT: -128 gives ABS -128 with ENO false, while -5 gives 5 with true.
        /// </summary>
        public static bool __Process_ENO(out sbyte ABS, [NameVisible(false)] [VAR_INPUT("SINT", true)] sbyte IN1)
        {
            sbyte tempVar;

            if (IN1 >= 0)
            {
                tempVar = IN1;
            }
            else
            {
                tempVar = (sbyte)(-IN1);
            }
            bool tempVar_ = (IN1 != SByte.MinValue);
            ABS = tempVar;
            return tempVar_;
        }
        /// <summary>
        /// ENO is false for +infinity or -infinity, which are the inputs whose bits masked with
        /// 0x7FFFFFFF equal 0x7F800000. It is also false for the exact pattern 0x7F800000 |
        /// 0x80400000 = 0xFFC00000.
        /// </summary>
        public static bool __Process_ENO(out float ABS, [NameVisible(false)] [VAR_INPUT("REAL", true)] float IN1)
        {
            float tempVar;

            if (IN1 >= 0)
            {
                tempVar = IN1;
            }
            else
            {
                tempVar = -IN1;
            }

            unsafe
            {
                uint u32BitPtr_=(uint)*(int*)(&IN1);uint u32Bit23Mask_=(uint)0x7F800000;if ((u32BitPtr_ & 0x7FFFFFFF) == u32Bit23Mask_){ABS = tempVar;return false;}
                 if (u32BitPtr_ == (((u32Bit23Mask_ | (uint)0x80400000))))
                 {ABS = tempVar;return false;}
            }

            ABS = tempVar;
            return true;
        }
        public static bool __Process_ENO(out ushort ABS, [NameVisible(false)] [VAR_INPUT("UINT", true)] ushort IN1)
        {
            ushort tempVar;

            tempVar = IN1;

            ABS = tempVar;
            return true;
        }
        public static bool __Process_ENO(out uint ABS, [NameVisible(false)] [VAR_INPUT("UDINT", true)] uint IN1)
        {
            uint tempVar;

            tempVar = IN1;

            ABS = tempVar;
            return true;
        }
    }

    /// <summary>
    /// The plain overloads add two values and narrow the sum with a cast, so integer overflow
    /// wraps: (byte)(200 + 100) is 44 and (short)(30000 + 10000) is -25536.
    /// </summary>
    [Extensible(true)]
    [FUNCTION("ANY_NUM", IsInline = true)]
    public static class ADD
    {
        public static byte __Process([NameVisible(false)] [VAR_INPUT("USINT", true)] byte IN1, [VAR_INPUT("USINT", true)] [NameVisible(false)] byte IN2) => (byte)(IN1 + IN2);
        public static double __Process([NameVisible(false)] [VAR_INPUT("LREAL", true)] double IN1, [NameVisible(false)] [VAR_INPUT("LREAL", true)] double IN2) => IN1 + IN2;
        public static short __Process([NameVisible(false)] [VAR_INPUT("INT", true)] short IN1, [VAR_INPUT("INT", true)] [NameVisible(false)] short IN2) => (short)(IN1 + IN2);
        public static int __Process([NameVisible(false)] [VAR_INPUT("DINT", true)] int IN1, [VAR_INPUT("DINT", true)] [NameVisible(false)] int IN2) => IN1 + IN2;
        public static long __Process([NameVisible(false)] [VAR_INPUT("LINT", true)] long IN1, [VAR_INPUT("LINT", true)] [NameVisible(false)] long IN2) => IN1 + IN2;
        public static sbyte __Process([NameVisible(false)] [VAR_INPUT("SINT", true)] sbyte IN1, [NameVisible(false)] [VAR_INPUT("SINT", true)] sbyte IN2) => (sbyte)(IN1 + IN2);
        public static float __Process([NameVisible(false)] [VAR_INPUT("REAL", true)] float IN1, [NameVisible(false)] [VAR_INPUT("REAL", true)] float IN2) => IN1 + IN2;
        public static ushort __Process([NameVisible(false)] [VAR_INPUT("UINT", true)] ushort IN1, [VAR_INPUT("UINT", true)] [NameVisible(false)] ushort IN2) => (ushort)(IN1 + IN2);
        public static uint __Process([NameVisible(false)] [VAR_INPUT("UDINT", true)] uint IN1, [NameVisible(false)] [VAR_INPUT("UDINT", true)] uint IN2) => IN1 + IN2;
        public static void __Process(ref Any ADD, [NameVisible(false)] [VAR_INPUT("ANY_NUM", true)] ref Any IN1, [NameVisible(false)] [VAR_INPUT("ANY_NUM", true)] ref Any IN2) { }

        /// <summary>
        /// The sum is taken in uint, where two bytes cannot overflow, and then compared with 255.
        /// For 200 + 100 = 300, ENO is false while ADD receives the truncated 44.
        /// </summary>
        public static bool __Process_ENO(out byte ADD, [NameVisible(false)] [VAR_INPUT("USINT", true)] byte IN1, [NameVisible(false)] [VAR_INPUT("USINT", true)] byte IN2)
        {
            uint tempVar, tempVar_0;
            bool tempVar_1;

            tempVar = IN1;
            tempVar_0 = IN2;
            tempVar += tempVar_0;
            tempVar_1 = tempVar <= Byte.MaxValue;

            ADD = (byte)tempVar;
            return tempVar_1;
        }
        /// <summary>
        /// ADD receives the sum first. ENO is true only if neither input nor the result is
        /// +infinity, -infinity or the NaN with bits 0xFFF8000000000000, so 1e308 + 1e308, which
        /// rounds to +infinity, gives false.
        /// </summary>
        public static bool __Process_ENO(out double ADD, [NameVisible(false)] [VAR_INPUT("LREAL", true)] double IN1, [NameVisible(false)] [VAR_INPUT("LREAL", true)] double IN2)
        {
            double tempVar;
            bool tempVar_0, tempVar_1, tempVar_2;

            ADD = IN1 + IN2;
            tempVar = ADD;

            unsafe
            {
                ulong u64BitPtr_=(ulong)*(long*)(&tempVar);
                tempVar_2 = u64BitPtr_ != 0x7FF0000000000000UL && u64BitPtr_ != 0xFFF0000000000000UL && u64BitPtr_ != 0xFFF8000000000000UL;
                ulong u64BitPtr__=(ulong)*(long*)(&IN1);
                tempVar_1 = u64BitPtr__ != 0x7FF0000000000000UL && u64BitPtr__ != 0xFFF0000000000000UL && u64BitPtr__ != 0xFFF8000000000000UL;
                ulong u64BitPtr___=(ulong)*(long*)(&IN2);
                tempVar_0 = u64BitPtr___ != 0x7FF0000000000000UL && u64BitPtr___ != 0xFFF0000000000000UL && u64BitPtr___ != 0xFFF8000000000000UL;
            }

            return tempVar_0 && tempVar_1 && tempVar_2;
        }
        /// <summary>
        /// The int sum of two shorts is exact, so comparing it with the INT bounds detects
        /// overflow. For 30000 + 10000 = 40000, which exceeds 32767, ENO is false and ADD is
        /// -25536.
        /// </summary>
        public static bool __Process_ENO(out short ADD, [NameVisible(false)] [VAR_INPUT("INT", true)] short IN1, [NameVisible(false)] [VAR_INPUT("INT", true)] short IN2)
        {
            int tempVar;
            bool tempVar_, tempVar_0;

            tempVar = IN1;
            tempVar += IN2;
            tempVar_ = tempVar >= Int16.MinValue;
            tempVar_0 = tempVar <= Int16.MaxValue;

            ADD = (short)tempVar;
            return tempVar_0 && tempVar_;
        }
        /// <summary>
        /// ADD is the wrapped int sum, and overflow is judged separately from the operands. The
        /// positive test runs in double, and its two halves state the same condition with the
        /// operands swapped. The negative test stays in int, where MinValue minus a negative value
        /// is in range. For 2147483647 + 1, IN2 &gt; 0 and IN1 &gt; 2147483646, so ENO is false and
        /// ADD is -2147483648.
        /// </summary>
        public static bool __Process_ENO(out int ADD, [NameVisible(false)] [VAR_INPUT("DINT", true)] int IN1, [NameVisible(false)] [VAR_INPUT("DINT", true)] int IN2)
        {
            double tempVar, tempVar_;
            bool tempVar_0, tempVar_1;

            ADD = IN1 + IN2;
            tempVar = IN2;
            tempVar_ = IN1;

            tempVar_0 = tempVar > 0 && tempVar_ > Int32.MaxValue - tempVar || tempVar_ > 0 && tempVar > Int32.MaxValue - tempVar_;

            tempVar_1 = IN2 < 0 && IN1 < Int32.MinValue - IN2 || IN1 < 0 && IN2 < Int32.MinValue - IN1;

            return !(tempVar_0 || tempVar_1);
        }
        /// <summary>
        /// Same bound tests as the DINT form, done entirely in long. Short-circuiting means
        /// MaxValue - x runs only when x &gt; 0 and MinValue - x only when x &lt; 0, so neither
        /// subtraction overflows.
        /// </summary>
        public static bool __Process_ENO(out long ADD, [NameVisible(false)] [VAR_INPUT("LINT", true)] long IN1, [NameVisible(false)] [VAR_INPUT("LINT", true)] long IN2)
        {
            long tempVar, tempVar_;
            bool tempVar_0, tempVar_1;

            ADD = IN1 + IN2;
            tempVar = IN2;
            tempVar_ = IN1;

            tempVar_0 = tempVar > 0 && tempVar_ > Int64.MaxValue - tempVar || tempVar_ > 0 && tempVar > Int64.MaxValue - tempVar_;

            tempVar_1 = IN2 < 0 && IN1 < Int64.MinValue - IN2 || IN1 < 0 && IN2 < Int64.MinValue - IN1;

            return !(tempVar_0 || tempVar_1);
        }
        /// <summary>
        /// Widens to int as in the INT form: 100 + 100 = 200 exceeds 127, so ENO is false and ADD
        /// is -56.
        /// </summary>
        public static bool __Process_ENO(out sbyte ADD, [NameVisible(false)] [VAR_INPUT("SINT", true)] sbyte IN1, [NameVisible(false)] [VAR_INPUT("SINT", true)] sbyte IN2)
        {
            int tempVar;
            bool tempVar_, tempVar_0;

            tempVar = IN1;
            tempVar += IN2;
            tempVar_ = tempVar >= SByte.MinValue;
            tempVar_0 = tempVar <= SByte.MaxValue;

            ADD = (sbyte)tempVar;
            return tempVar_0 && tempVar_;
        }
        /// <summary>
        /// Same rule as the LREAL form, applied to REAL. ENO is false if IN1, IN2 or the sum is
        /// ±infinity (masked bits 0x7F800000) or has exactly the bits 0xFFC00000.
        /// </summary>
        public static bool __Process_ENO(out float ADD, [NameVisible(false)] [VAR_INPUT("REAL", true)] float IN1, [NameVisible(false)] [VAR_INPUT("REAL", true)] float IN2)
        {
            float tempVar;
            bool tempVar_1, tempVar_2, tempVar_3;

            ADD = IN1 + IN2;
            tempVar = ADD;

            unsafe
            {
                uint u32BitPtr_=(uint)*(int*)(&tempVar);
                tempVar_3 = (u32BitPtr_ & 0x7FFFFFFF) != 0x7F800000u && u32BitPtr_ != 0xFFC00000u;
                uint u32BitPtr___=(uint)*(int*)(&IN1);
                tempVar_2 = (u32BitPtr___ & 0x7FFFFFFF) != 0x7F800000u && u32BitPtr___ != 0xFFC00000u;
                uint u32BitPtr____=(uint)*(int*)(&IN2);
                tempVar_1 = (u32BitPtr____ & 0x7FFFFFFF) != 0x7F800000u && u32BitPtr____ != 0xFFC00000u;
            }

            return tempVar_1 && tempVar_2 && tempVar_3;
        }
        /// <summary>
        /// The sum is formed in uint and compared with 65535: 60000 + 10000 = 70000 gives ENO false
        /// and ADD 4464.
        /// </summary>
        public static bool __Process_ENO(out ushort ADD, [NameVisible(false)] [VAR_INPUT("UINT", true)] ushort IN1, [NameVisible(false)] [VAR_INPUT("UINT", true)] ushort IN2)
        {
            uint tempVar, tempVar_0;
            bool tempVar_1;

            tempVar = IN1;
            tempVar_0 = IN2;
            tempVar += tempVar_0;
            tempVar_1 = tempVar <= UInt16.MaxValue;

            ADD = (ushort)tempVar;
            return tempVar_1;
        }
        /// <summary>
        /// The operands are converted to double so UInt32.MaxValue minus an operand is computed
        /// without wrapping, and the two comparisons state the same condition. For 4000000000 +
        /// 300000000, which exceeds 4294967295, ENO is false and ADD holds the wrapped 5032704.
        /// </summary>
        public static bool __Process_ENO(out uint ADD, [NameVisible(false)] [VAR_INPUT("UDINT", true)] uint IN1, [NameVisible(false)] [VAR_INPUT("UDINT", true)] uint IN2)
        {
            double tempVar, tempVar_;
            bool tempVar_0, tempVar_1;

            ADD = IN1 + IN2;
            tempVar = IN1;
            tempVar_ = IN2;

            tempVar_0 = tempVar > UInt32.MaxValue - tempVar_;

            tempVar_1 = tempVar_ > UInt32.MaxValue - tempVar;

            return !(tempVar_0 || tempVar_1);
        }
    }

    /// <summary>
    /// ADD_TIME has only the plain form: the uint TIME sum wraps on overflow, and the class
    /// declares no ENO overload.
    /// </summary>
    [FUNCTION("TIME", IsInline = true)]
    public static class ADD_TIME
    {
        public static uint __Process([NameVisible(false)] [VAR_INPUT("TIME")] uint IN1, [NameVisible(false)] [VAR_INPUT("TIME")] uint IN2) => IN1 + IN2;
    }

    /// <summary>
    /// Obsolete alias of ADD_TIME: it has the same plain addition and also an ENO form.
    /// </summary>
    [Obsolete("Please use ADD_TIME instead.")]
    [FUNCTION("TIME", IsInline = true)]
    public static class ADD_T_T
    {
        public static uint __Process([NameVisible(false)] [VAR_INPUT("TIME", true)] uint IN1, [NameVisible(false)] [VAR_INPUT("TIME", true)] uint IN2) => IN1 + IN2;

        public static bool __Process_ENO(out uint ADD, [NameVisible(false)] [VAR_INPUT("TIME", true)] uint IN1,
           [NameVisible(false)] [VAR_INPUT("TIME", true)] uint IN2)
        {
            // The sum is formed in UInt64 so it cannot wrap. The limit Int32.MaxValue + 2147483648
            // equals 4294967295, the largest uint, so 4294967295 + 1 gives ENO false and ADD 0.
            UInt64 tempVar, tempVar_;
            uint tempVar_0;
            bool tempVar_1;
            long tempVar_2=(long)(Int32.MaxValue);
            uint tempVar_3=2147483648u;
            tempVar_0 = IN1;
            tempVar = tempVar_0;
            tempVar += IN2;
            ADD = (uint)tempVar;
            tempVar_ = tempVar;
            tempVar_1 = tempVar_ > (UInt64)tempVar_2 + (UInt64)tempVar_3;
            return !(tempVar_ < (UInt64)0 || tempVar_1);
        }
    }

    [Extensible(true)]
    [FUNCTION("ANY_BIT", IsInline = true)]
    public static class AND
    {
        public static void __Process(ref Any AND, [NameVisible(false)] [VAR_INPUT("ANY_BIT", true)] ref Any IN1, [NameVisible(false)] [VAR_INPUT("ANY_BIT", true)] ref Any IN2) { }
    }

    /// <summary>
    /// The plain integer overloads divide without guards, so a zero divisor throws
    /// DivideByZeroException. The REAL and LREAL plain forms follow IEEE 754 and give infinity or
    /// NaN instead. The ENO forms below check the divisor before dividing.
    /// </summary>
    [FUNCTION("ANY_NUM", IsInline = true)]
    public static class DIV
    {
        public static byte __Process([NameVisible(false)] [VAR_INPUT("USINT", true)] byte IN1, [VAR_INPUT("USINT", true)] [NameVisible(false)] byte IN2) => (byte)(IN1 / IN2);
        public static double __Process([NameVisible(false)] [VAR_INPUT("LREAL", true)] double IN1, [NameVisible(false)] [VAR_INPUT("LREAL", true)] double IN2) => IN1 / IN2;
        public static short __Process([NameVisible(false)] [VAR_INPUT("INT", true)] short IN1, [VAR_INPUT("INT", true)] [NameVisible(false)] short IN2) => (short)(IN1 / IN2);
        public static int __Process([NameVisible(false)] [VAR_INPUT("DINT", true)] int IN1, [NameVisible(false)] [VAR_INPUT("DINT", true)] int IN2) => IN1 / IN2;
        public static long __Process([NameVisible(false)] [VAR_INPUT("LINT", true)] long IN1, [NameVisible(false)] [VAR_INPUT("LINT", true)] long IN2) => IN1 / IN2;
        public static sbyte __Process([NameVisible(false)] [VAR_INPUT("SINT", true)] sbyte IN1, [VAR_INPUT("SINT", true)] [NameVisible(false)] sbyte IN2) => (sbyte)(IN1 / IN2);
        public static float __Process([NameVisible(false)] [VAR_INPUT("REAL", true)] float IN1, [NameVisible(false)] [VAR_INPUT("REAL", true)] float IN2) => IN1 / IN2;
        public static ushort __Process([NameVisible(false)] [VAR_INPUT("UINT", true)] ushort IN1, [NameVisible(false)] [VAR_INPUT("UINT", true)] ushort IN2) => (ushort)(IN1 / IN2);
        public static uint __Process([NameVisible(false)] [VAR_INPUT("UDINT", true)] uint IN1, [NameVisible(false)] [VAR_INPUT("UDINT", true)] uint IN2) => IN1 / IN2;
        public static void __Process(ref Any DIV, [NameVisible(false)] [VAR_INPUT("ANY_NUM", true)] ref Any IN1, [NameVisible(false)] [VAR_INPUT("ANY_NUM", true)] ref Any IN2) { }

        /// <summary>
        /// A zero divisor passes IN1 through as the result with ENO false: 7 / 0 gives 7 and false,
        /// while 7 / 2 gives 3 and true.
        /// </summary>
        public static bool __Process_ENO(out byte DIV, [NameVisible(false)] [VAR_INPUT("USINT", true)] byte IN1,
           [NameVisible(false)] [VAR_INPUT("USINT", true)] byte IN2)
        {
                        byte tempVar = 0;
            bool tempVar_ = false;
        
            if (IN2 == 0)
            {
                tempVar = IN1;
                tempVar_ = false;
            }
            else
            {
                tempVar = (byte)(IN1 / IN2);
                tempVar_ = true;
            }
            DIV = tempVar;
            return tempVar_;
        
        }
        /// <summary>
        /// A zero divisor, which also matches -0.0, sets DIV to the NaN with bits
        /// 0xFFF8000000000000 and returns false before dividing. Otherwise the quotient and both
        /// inputs are checked as in ADD's LREAL form, so 1e308 / 1e-10, which overflows to
        /// +infinity, returns false.
        /// </summary>
        public static bool __Process_ENO(out double DIV, [NameVisible(false)] [VAR_INPUT("LREAL", true)] double IN1,
           [NameVisible(false)] [VAR_INPUT("LREAL", true)] double IN2)
        {
                        double tempVar = 0D;
            bool tempVar_0 = false, tempVar_1 = false, tempVar_2 = false;
        
            if (IN2 == 0.0)
            {
                unsafe{
                // The pointer cast reinterprets the 64-bit pattern as a double rather than
                // converting its numeric value.
                UInt64 u64BitPtr_=0xFFF8000000000000UL;DIV = *(double*)&u64BitPtr_;}
            
                return false;
            }
            DIV = IN1 / IN2;
            tempVar = DIV;
            unsafe
            {
                ulong u64BitPtr_=(ulong)*(long*)(&tempVar);
                tempVar_2 = u64BitPtr_ != 0x7FF0000000000000UL && u64BitPtr_ != 0xFFF0000000000000UL && u64BitPtr_ != 0xFFF8000000000000UL;
                ulong u64BitPtr__=(ulong)*(long*)(&IN1);
                tempVar_1 = u64BitPtr__ != 0x7FF0000000000000UL && u64BitPtr__ != 0xFFF0000000000000UL && u64BitPtr__ != 0xFFF8000000000000UL;
                ulong u64BitPtr___=(ulong)*(long*)(&IN2);
                tempVar_0 = u64BitPtr___ != 0x7FF0000000000000UL && u64BitPtr___ != 0xFFF0000000000000UL && u64BitPtr___ != 0xFFF8000000000000UL;
            }
        
            return tempVar_0 && tempVar_1 && tempVar_2;
        
        }
        public static bool __Process_ENO(out short DIV, [NameVisible(false)] [VAR_INPUT("INT", true)] short IN1,
           [NameVisible(false)] [VAR_INPUT("INT", true)] short IN2)
        {
                        short tempVar = 0;
            bool tempVar_ = false;
        
            // short.MinValue / -1 overflows INT: like a zero divisor, it passes IN1 with ENO false.
            if (IN2 == 0 || (IN2 == -1 && IN1 == short.MinValue))
            {
                tempVar = IN1;
                tempVar_ = false;
            }
            else
            {
                // IN1 / IN2 is computed in int and then narrowed; with the overflow case excluded
                // above, every quotient fits a short.
                tempVar = (short)(IN1 / IN2);
                tempVar_ = true;
            }
            DIV = tempVar;
            return tempVar_;
        
        }
        public static bool __Process_ENO(out int DIV, [NameVisible(false)] [VAR_INPUT("DINT", true)] int IN1,
           [NameVisible(false)] [VAR_INPUT("DINT", true)] int IN2)
        {
                        int tempVar = 0;
            bool tempVar_ = false;
        
            // int.MinValue / -1 overflows DINT: like a zero divisor, it passes IN1 with ENO false.
            if (IN2 == 0 || (IN2 == -1 && IN1 == int.MinValue))
            {
                tempVar = IN1;
                tempVar_ = false;
            }
            else
            {
                // Both failing cases are excluded above, so this division cannot throw.
                tempVar = IN1 / IN2;
                tempVar_ = true;
            }
            DIV = tempVar;
            return tempVar_;
        
        }
        /// <summary>
        /// Same two guards as the INT and DINT forms, folded into one flag: 9 / -1 gives -9 and
        /// true, while long.MinValue / -1 gives long.MinValue and false.
        /// </summary>
        public static bool __Process_ENO(out long DIV, [NameVisible(false)] [VAR_INPUT("LINT", true)] long IN1,
           [NameVisible(false)] [VAR_INPUT("LINT", true)] long IN2)
        {
            bool tempVar_ = IN2 != 0 && !(IN2 == -1 && IN1 == long.MinValue);
            DIV = tempVar_ ? IN1 / IN2 : IN1;
            return tempVar_;
        }
        public static bool __Process_ENO(out sbyte DIV, [NameVisible(false)] [VAR_INPUT("SINT", true)] sbyte IN1,
           [NameVisible(false)] [VAR_INPUT("SINT", true)] sbyte IN2)
        {
                        sbyte tempVar = 0;
            bool tempVar_ = false;
        
            // -128 / -1 would be 128, outside SINT, so like a zero divisor it returns IN1 with ENO
            // false.
            if (IN2 == 0 || (IN2 == -1 && IN1 == sbyte.MinValue))
            {
                tempVar = IN1;
                tempVar_ = false;
            }
            else
            {
                tempVar = (sbyte)(IN1 / IN2);
                tempVar_ = true;
            }
            DIV = tempVar;
            return tempVar_;
        
        }
        /// <summary>
        /// Mirrors the LREAL form: a zero divisor yields the NaN with bits 0xFFC00000 and ENO
        /// false, and any other quotient is checked together with both inputs.
        /// </summary>
        public static bool __Process_ENO(out float DIV, [NameVisible(false)] [VAR_INPUT("REAL", true)] float IN1,
           [NameVisible(false)] [VAR_INPUT("REAL", true)] float IN2)
        {
                        float tempVar = 0F;
            bool tempVar_0 = false, tempVar_1 = false, tempVar_2 = false;
        
            if (IN2 == 0F)
            {
                unsafe{
                UInt32 u32BitPtr_=0xFFC00000u;DIV = *(float*)&u32BitPtr_;}
            
                return false;
            }
            DIV = IN1 / IN2;
            tempVar = DIV;
            unsafe
            {
                uint u32BitPtr_=(uint)*(int*)(&tempVar);
                tempVar_2 = (u32BitPtr_ & 0x7FFFFFFF) != 0x7F800000u && u32BitPtr_ != 0xFFC00000u;
                uint u32BitPtr___=(uint)*(int*)(&IN1);
                tempVar_1 = (u32BitPtr___ & 0x7FFFFFFF) != 0x7F800000u && u32BitPtr___ != 0xFFC00000u;
                uint u32BitPtr____=(uint)*(int*)(&IN2);
                tempVar_0 = (u32BitPtr____ & 0x7FFFFFFF) != 0x7F800000u && u32BitPtr____ != 0xFFC00000u;
            }
        
            return tempVar_0 && tempVar_1 && tempVar_2;
        
        }
        /// <summary>
        /// Unsigned division can fail only on a zero divisor, which passes IN1 through with ENO
        /// false.
        /// </summary>
        public static bool __Process_ENO(out ushort DIV, [NameVisible(false)] [VAR_INPUT("UINT", true)] ushort IN1,
           [NameVisible(false)] [VAR_INPUT("UINT", true)] ushort IN2)
        {
                        ushort tempVar = 0;
            bool tempVar_ = false;
        
            if (IN2 == 0)
            {
                tempVar = IN1;
                tempVar_ = false;
            }
            else
            {
                tempVar = (ushort)(IN1 / IN2);
                tempVar_ = true;
            }
            DIV = tempVar;
            return tempVar_;
        
        }
        /// <summary>
        /// Same as the UINT form, for uint.
        /// </summary>
        public static bool __Process_ENO(out uint DIV, [NameVisible(false)] [VAR_INPUT("UDINT", true)] uint IN1,
           [NameVisible(false)] [VAR_INPUT("UDINT", true)] uint IN2)
        {
                        uint tempVar = 0;
            bool tempVar_ = false;
        
            if (IN2 == 0)
            {
                tempVar = IN1;
                tempVar_ = false;
            }
            else
            {
                tempVar = IN1 / IN2;
                tempVar_ = true;
            }
            DIV = tempVar;
            return tempVar_;
        
        }
    }

    #pragma warning disable CS0618 // the REAL forms hand on to DIV_T_R, which DIV_TIME replaces
    /// <summary>
    /// The REAL overloads forward to DIV_T_R, so both names give identical results for a REAL
    /// divisor.
    /// </summary>
    [FUNCTION("TIME", IsInline = true)]
    public static class DIV_TIME
    {
        public static uint __Process([NameVisible(false)] [VAR_INPUT("TIME")] uint IN1, [NameVisible(false)] [VAR_INPUT("ANY_NUM", true)] ref Any IN2) => 0;
        public static uint __Process([NameVisible(false)] [VAR_INPUT("TIME")] uint IN1, [NameVisible(false)] [VAR_INPUT("REAL", true)] float IN2) => DIV_T_R.__Process(IN1, IN2);
        public static bool __Process_ENO(out uint DIV, [NameVisible(false)] [VAR_INPUT("TIME")] uint IN1, [NameVisible(false)] [VAR_INPUT("REAL", true)] float IN2) => DIV_T_R.__Process_ENO(out DIV, IN1, IN2);
    }
    #pragma warning restore CS0618

    [Obsolete("Please use DIV_TIME instead.")]
    [FUNCTION("TIME", IsInline = true)]
    public static class DIV_T_R
    {
        /// <summary>
        /// IN1 is converted to float before dividing, so TIME values above 16777216 are first
        /// rounded to 24 significant bits (16777217 becomes 16777216). A positive quotient is then
        /// truncated toward zero by the uint cast.
        /// </summary>
        public static uint __Process([NameVisible(false)] [VAR_INPUT("TIME")] uint IN1, [NameVisible(false)] [VAR_INPUT("REAL", true)] float IN2) => (uint)(((float)IN1) / IN2);

        public static bool __Process_ENO(out uint DIV, [NameVisible(false)] [VAR_INPUT("TIME")] uint IN1,
           [NameVisible(false)] [VAR_INPUT("REAL", true)] float IN2)
        {
                        uint tempVar;
            bool tempVar_;
        
            // A zero divisor leaves DIV equal to IN1 with the flag false, and the later checks can
            // only keep it false.
            if (IN2 == 0F)
            {
                tempVar = IN1;
                tempVar_ = false;
            }
            else
            {
                tempVar = (uint)(((float)IN1) / IN2);
                tempVar_ = true;
            }
            DIV = tempVar;
            float tempVar_0;
            bool tempVar_1;
            tempVar_0 = IN2;
            unsafe
            {uint u32BitPtr_=(uint)*(int*)(&tempVar_0);uint u32Bit23Mask_=(uint)0x7F800000;
                // ENO also needs IN2 to be finite and not to have the bits 0x7F800000 | 0x80400000
                // = 0xFFC00000.
                tempVar_1 = (u32BitPtr_ & 0x7FFFFFFF) != u32Bit23Mask_ && u32BitPtr_ != (u32Bit23Mask_ | (uint)0x80400000);
            }
            // A negative divisor makes ENO false even though DIV was already written: 1000 / 2.5
            // gives 400 with true, while 1000 / -2 gives false.
            tempVar_1 = tempVar_1 && !(tempVar_0 < 0F);
            return tempVar_ && tempVar_1;
        
        }
    }
}
