/*
 * Picks one of two inputs from the BOOL selector G: IN0 when G is false, IN1 when G is true. Each
 * typed __Process overload pairs one IEC elementary type with its C# type, and the caller's
 * argument types decide which one runs. Every overload returns one input unchanged, so no value
 * conversion, range check or error path exists. The class declares hasEn: false and defines no
 * __Process_ENO overloads. The per-type SEL_* classes marked Obsolete do the same selection for
 * single types. Those classes also cover BOOL, BYTE, WORD, DWORD, LWORD, TIME and STRING inputs,
 * which have no typed overload here.
 */
using Pilot.Iec61131;
using System.Collections.Immutable;
using System.Runtime.CompilerServices;

namespace PILOT_61131
{
    [FUNCTION(hasEn: false, Pin: "ANY")]
		public class SEL
		{
            /// <summary>
            /// The selector is tested before either value is used, and the value not chosen is
            /// ignored. Example: G = true with IN0 = 3 and IN1 = 7 returns 7.
            /// </summary>
            public static byte __Process([VAR_INPUT("BOOL", true)] [NameVisible(false)] bool G, [VAR_INPUT("USINT", true)] [NameVisible(false)] byte IN0, [VAR_INPUT("USINT", true)] [NameVisible(false)] byte IN1)
			{
                // Testing !G first means false selects IN0, matching the index of the input name:
                // 0 for false, 1 for true.
                if (!G)
				{
                    return IN0;
				}
                return IN1;
            }
            /// <summary>
            /// For LREAL the chosen value is returned bit for bit, so a NaN or signed zero passes
            /// through unchanged.
            /// </summary>
            public static double __Process([VAR_INPUT("BOOL", true)] [NameVisible(false)] bool G, [VAR_INPUT("LREAL", true)] [NameVisible(false)] double IN0, [VAR_INPUT("LREAL", true)] [NameVisible(false)] double IN1)
			{
                if (!G)
				{
                    return IN0;
				}
                return IN1;
            }
            public static short __Process([VAR_INPUT("BOOL", true)] [NameVisible(false)] bool G, [VAR_INPUT("INT", true)] [NameVisible(false)] short IN0, [VAR_INPUT("INT", true)] [NameVisible(false)] short IN1)
			{
                if (!G)
				{
                    return IN0;
				}
                return IN1;
            }
            public static int __Process([VAR_INPUT("BOOL", true)] [NameVisible(false)] bool G, [VAR_INPUT("DINT", true)] [NameVisible(false)] int IN0, [VAR_INPUT("DINT", true)] [NameVisible(false)] int IN1)
			{
                if (!G)
				{
                    return IN0;
				}
                return IN1;
            }
            public static long __Process([VAR_INPUT("BOOL", true)] [NameVisible(false)] bool G, [VAR_INPUT("LINT", true)] [NameVisible(false)] long IN0, [VAR_INPUT("LINT", true)] [NameVisible(false)] long IN1)
			{
                if (!G)
				{
                    return IN0;
				}
                return IN1;
            }
            public static sbyte __Process([VAR_INPUT("BOOL", true)] [NameVisible(false)] bool G, [VAR_INPUT("SINT", true)] [NameVisible(false)] sbyte IN0, [VAR_INPUT("SINT", true)] [NameVisible(false)] sbyte IN1)
			{
                if (!G)
				{
                    return IN0;
				}
                return IN1;
            }
            public static float __Process([VAR_INPUT("BOOL", true)] [NameVisible(false)] bool G, [VAR_INPUT("REAL", true)] [NameVisible(false)] float IN0, [VAR_INPUT("REAL", true)] [NameVisible(false)] float IN1)
			{
                if (!G)
				{
                    return IN0;
				}
                return IN1;
            }
            public static ushort __Process([VAR_INPUT("BOOL", true)] [NameVisible(false)] bool G, [VAR_INPUT("UINT", true)] [NameVisible(false)] ushort IN0, [VAR_INPUT("UINT", true)] [NameVisible(false)] ushort IN1)
			{
                if (!G)
				{
                    return IN0;
				}
                return IN1;
            }
            public static uint __Process([VAR_INPUT("BOOL", true)] [NameVisible(false)] bool G, [VAR_INPUT("UDINT", true)] [NameVisible(false)] uint IN0, [VAR_INPUT("UDINT", true)] [NameVisible(false)] uint IN1)
			{
                if (!G)
				{
                    return IN0;
				}
                return IN1;
            }
            public static void __Process(ref Any SEL, [VAR_INPUT("BOOL")] bool G, [VAR_INPUT("ANY", true)] ref Any IN0, [VAR_INPUT("ANY", true)] ref Any IN1)
			{
            }
		}
}
