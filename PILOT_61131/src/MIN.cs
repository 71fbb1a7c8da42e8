/*
 * Gives the smaller of two inputs for each elementary IEC type. Each __Process overload returns
 * the value directly. Each __Process_ENO overload writes it to OUT and returns the ENO flag. The
 * integer overloads always report ENO true. The REAL and LREAL ENO overloads report false when
 * either input's raw bits match certain listed patterns, though OUT is still set. Every version
 * returns IN1 on a tie, or whenever the comparison IN2 < IN1 is false.
 */
using Pilot.Iec61131;
using System.Collections.Immutable;
using System.Runtime.CompilerServices;
namespace PILOT_61131
{
    [FUNCTION(hasEn: false, Pin: "ANY_ELEMENTARY")]
		public class MIN
		{
            /// <summary>
            /// The overloads differ only in their C# and IEC types, so the overload the caller
            /// picks by argument type decides which IEC type is used.
            /// </summary>
            public static byte __Process([VAR_INPUT("USINT", true)] [NameVisible(false)] byte IN1, [VAR_INPUT("USINT", true)] [NameVisible(false)] byte IN2)
			{
                // Because the test is strict, equal inputs give IN1. For float and double the
                // comparison is false whenever either value is NaN, so IN1 comes back unchanged.
                if (IN2 < IN1)
				{
                    return IN2;
				}
                return IN1;
            }
            public static double __Process([VAR_INPUT("LREAL", true)] [NameVisible(false)] double IN1, [VAR_INPUT("LREAL", true)] [NameVisible(false)] double IN2)
			{
                if (IN2 < IN1)
				{
                    return IN2;
				}
                return IN1;
            }
            public static short __Process([VAR_INPUT("INT", true)] [NameVisible(false)] short IN1, [VAR_INPUT("INT", true)] [NameVisible(false)] short IN2)
			{
                if (IN2 < IN1)
				{
                    return IN2;
				}
                return IN1;
            }
            public static int __Process([VAR_INPUT("DINT", true)] [NameVisible(false)] int IN1, [VAR_INPUT("DINT", true)] [NameVisible(false)] int IN2)
			{
                if (IN2 < IN1)
				{
                    return IN2;
				}
                return IN1;
            }
            public static long __Process([VAR_INPUT("LINT", true)] [NameVisible(false)] long IN1, [VAR_INPUT("LINT", true)] [NameVisible(false)] long IN2)
			{
                if (IN2 < IN1)
				{
                    return IN2;
				}
                return IN1;
            }
            public static sbyte __Process([VAR_INPUT("SINT", true)] [NameVisible(false)] sbyte IN1, [VAR_INPUT("SINT", true)] [NameVisible(false)] sbyte IN2)
			{
                if (IN2 < IN1)
				{
                    return IN2;
				}
                return IN1;
            }
            public static float __Process([VAR_INPUT("REAL", true)] [NameVisible(false)] float IN1, [VAR_INPUT("REAL", true)] [NameVisible(false)] float IN2)
			{
                if (IN2 < IN1)
				{
                    return IN2;
				}
                return IN1;
            }
            public static ushort __Process([VAR_INPUT("UINT", true)] [NameVisible(false)] ushort IN1, [VAR_INPUT("UINT", true)] [NameVisible(false)] ushort IN2)
			{
                if (IN2 < IN1)
				{
                    return IN2;
				}
                return IN1;
            }
            public static uint __Process([VAR_INPUT("UDINT", true)] [NameVisible(false)] uint IN1, [VAR_INPUT("UDINT", true)] [NameVisible(false)] uint IN2)
			{
                if (IN2 < IN1)
				{
                    return IN2;
				}
                return IN1;
            }
            public static void __Process(ref Any MIN, [VAR_INPUT("ANY_ELEMENTARY", true)] [NameVisible(false)] ref Any IN1, [VAR_INPUT("ANY_ELEMENTARY", true)] [NameVisible(false)] ref Any IN2)
			{
            }
            public static bool __Process_ENO(out bool OUT, [VAR_INPUT("BOOL")] [NameVisible(false)] bool IN1, [VAR_INPUT("BOOL")] [NameVisible(false)] bool IN2)
			{
                // For booleans the minimum is the AND: false is smaller than true, so the result
                // is false whenever either input is false.
                OUT = IN1 && IN2;
                return true;
            }
            public static bool __Process_ENO(out byte OUT, [VAR_INPUT("USINT")] [NameVisible(false)] byte IN1, [VAR_INPUT("USINT")] [NameVisible(false)] byte IN2)
			{
                // OUT starts as IN1 and is replaced only when IN2 is strictly smaller, which
                // matches the tie rule of __Process.
                OUT = IN1;
                if (IN2 < IN1)
				{
                    OUT = IN2;
				}
                return true;
            }
            /// <summary>
            /// OUT is computed first and assigned on every path, even when ENO turns out false.
            /// </summary>
            public unsafe static bool __Process_ENO(out double OUT, [VAR_INPUT("LREAL")] [NameVisible(false)] double IN1, [VAR_INPUT("LREAL")] [NameVisible(false)] double IN2)
			{
                OUT = IN1;
                if (IN2 < IN1)
				{
                    OUT = IN2;
				}
                // Reads the double's 64 bits as an unsigned integer without numeric conversion, so
                // the comparisons below match exact bit patterns and not numeric values.
                ulong bits1 = *(ulong*)(&IN1);
                ulong bits2 = *(ulong*)(&IN2);
                // ENO is true only when neither input's bit pattern equals any of the three listed
                // constants; any single match makes it false.
                return bits1 != 9218868437227405312UL && bits1 != 18442240474082181120UL && bits1 != 18444492273895866368UL && bits2 != 9218868437227405312UL && bits2 != 18442240474082181120UL && bits2 != 18444492273895866368UL;
            }
            public static bool __Process_ENO(out short OUT, [VAR_INPUT("INT")] [NameVisible(false)] short IN1, [VAR_INPUT("INT")] [NameVisible(false)] short IN2)
			{
                OUT = IN1;
                if (IN2 < IN1)
				{
                    OUT = IN2;
				}
                return true;
            }
            public static bool __Process_ENO(out int OUT, [VAR_INPUT("DINT")] [NameVisible(false)] int IN1, [VAR_INPUT("DINT")] [NameVisible(false)] int IN2)
			{
                OUT = IN1;
                if (IN2 < IN1)
				{
                    OUT = IN2;
				}
                return true;
            }
            public static bool __Process_ENO(out long OUT, [VAR_INPUT("LINT")] [NameVisible(false)] long IN1, [VAR_INPUT("LINT")] [NameVisible(false)] long IN2)
			{
                OUT = IN1;
                if (IN2 < IN1)
				{
                    OUT = IN2;
				}
                return true;
            }
            public static bool __Process_ENO(out sbyte OUT, [VAR_INPUT("SINT")] [NameVisible(false)] sbyte IN1, [VAR_INPUT("SINT")] [NameVisible(false)] sbyte IN2)
			{
                OUT = IN1;
                if (IN2 < IN1)
				{
                    OUT = IN2;
				}
                return true;
            }
            /// <summary>
            /// Same approach as the LREAL version, but on 32-bit floats.
            /// </summary>
            public unsafe static bool __Process_ENO(out float OUT, [VAR_INPUT("REAL")] [NameVisible(false)] float IN1, [VAR_INPUT("REAL")] [NameVisible(false)] float IN2)
			{
                OUT = IN1;
                if (IN2 < IN1)
				{
                    OUT = IN2;
				}
                uint bits1 = *(uint*)(&IN1);
                uint bits2 = *(uint*)(&IN2);
                // The first check on each input compares (bits & 2147483647U). Patterns that
                // differ only in bits outside that mask are therefore treated alike, while the
                // second constant is matched exactly.
                return (bits1 & 2147483647U) != 2139095040U && bits1 != 4290772992U && (bits2 & 2147483647U) != 2139095040U && bits2 != 4290772992U;
            }
            public static bool __Process_ENO(out ushort OUT, [VAR_INPUT("UINT")] [NameVisible(false)] ushort IN1, [VAR_INPUT("UINT")] [NameVisible(false)] ushort IN2)
			{
                OUT = IN1;
                if (IN2 < IN1)
				{
                    OUT = IN2;
				}
                return true;
            }
            public static bool __Process_ENO(out uint OUT, [VAR_INPUT("UDINT")] [NameVisible(false)] uint IN1, [VAR_INPUT("UDINT")] [NameVisible(false)] uint IN2)
			{
                OUT = IN1;
                if (IN2 < IN1)
				{
                    OUT = IN2;
				}
                return true;
            }
            /// <summary>
            /// ULINT has an ENO overload here but no plain __Process overload in this class.
            /// </summary>
            public static bool __Process_ENO(out ulong OUT, [VAR_INPUT("ULINT")] [NameVisible(false)] ulong IN1, [VAR_INPUT("ULINT")] [NameVisible(false)] ulong IN2)
			{
                OUT = IN1;
                if (IN2 < IN1)
				{
                    OUT = IN2;
				}
                return true;
            }
		}
}
