/*
 * Negates a single numeric value, with one __Process overload per IEC type and a __Process_ENO
 * partner that stores the same result in OUT and returns whether it is valid. Signed integer ENOs
 * fail only for the type's minimum, whose negation wraps back to itself. Unsigned ones succeed
 * only for 0, and REAL and LREAL fail on NaN or infinity. A BOOL pair applies logical NOT, and an
 * ANY_NUM overload taking ref Any has an empty body.
 */
using Pilot.Iec61131;
using System;

namespace PILOT_61131
{
    // NEG
    // The following lines define the IEC functions in IEC syntax as an <see cref="IecFunction"/> attribute
    //FUNCTION NEG : ANY_NUM

    //VAR_INPUT
    //    IN1: ANY_NUM;
    //END_VAR
    // Documentation
    // Implementation
    [FUNCTION("ANY_NUM", IsInline = true)]
    public static class NEG
    {
        /// <summary>
        /// For BOOL, negation is logical NOT, and the ENO below always returns true.
        /// </summary>
        public static bool __Process(
        [VAR_INPUT("BOOL", true), NameVisible(false)] bool IN1
        ) { return !IN1; }

        public static bool __Process_ENO(
            out bool OUT,
            [VAR_INPUT("BOOL", true), NameVisible(false)] bool IN1
            )
        {
            OUT = __Process(IN1);
            return true;
        }

        /// <summary>
        /// The byte is promoted to int before negating, and the cast keeps the low 8 bits: IN1 = 1
        /// gives 255, IN1 = 0 gives 0.
        /// </summary>
        public static byte __Process(
            [VAR_INPUT("USINT", true), NameVisible(false)] byte IN1
            ) => (byte)(-IN1);

        /// <summary>
        /// An unsigned negation is in range only for 0, so these unsigned _ENO variants are false
        /// for every other input. OUT still holds the wrapped value.
        /// </summary>
        public static bool __Process_ENO(
            out byte OUT,
            [VAR_INPUT("USINT", true), NameVisible(false)] byte IN1
            )
        {
            OUT = __Process(IN1);
            return IN1 == 0;
        }

        /// <summary>
        /// Negating a double only flips its sign, so it cannot overflow; NaN and infinity are still
        /// reported as invalid by the ENO.
        /// </summary>
        public static double __Process(
            [VAR_INPUT("LREAL", true), NameVisible(false)] double IN1
            ) => (-IN1);
        public static bool __Process_ENO(
            out double OUT,
            [VAR_INPUT("LREAL", true), NameVisible(false)] double IN1
            )
        {
            OUT = __Process(IN1);

            if (Double.IsNaN(IN1))
                return false;

            if (Double.IsInfinity(IN1))
                return false;

            return true;
        }

        /// <summary>
        /// Promotion to int makes -(-32,768) = 32,768, which the cast wraps back to -32,768; that
        /// is the one input the ENO rejects.
        /// </summary>
        public static short __Process(
            [VAR_INPUT("INT", true), NameVisible(false)]short IN1
            ) => (short)(-IN1);

        public static bool __Process_ENO(
            out short OUT,
            [VAR_INPUT("INT", true), NameVisible(false)]short  IN1
            )
        {
            OUT = __Process(IN1);

            return (IN1 != Int16.MinValue);
        }

        /// <summary>
        /// In the default unchecked context, -Int32.MinValue wraps to Int32.MinValue, which is why
        /// the ENO excludes that input.
        /// </summary>
        public static int __Process(
            [VAR_INPUT("DINT", true), NameVisible(false)]int IN1
            ) => (-IN1);

        public static bool __Process_ENO(
            out int OUT,
            [VAR_INPUT("DINT", true), NameVisible(false)]int IN1
            )
        {
            OUT = __Process(IN1);

            return (IN1 != Int32.MinValue);
        }

        /// <summary>
        /// Int64.MinValue negates to itself in the same way, so it is the only input whose ENO
        /// result is false.
        /// </summary>
        public static long __Process(
            [VAR_INPUT("LINT", true), NameVisible(false)]long IN1
            ) => (-IN1);

        public static bool __Process_ENO(
            out long OUT,
            [VAR_INPUT("LINT", true), NameVisible(false)]long IN1
            )
        {
            OUT = __Process(IN1);

            return (IN1 != Int64.MinValue);
        }

        /// <summary>
        /// (sbyte)(-(-128)) is -128 again, so SByte.MinValue is the one failing input.
        /// </summary>
        public static sbyte __Process(
            [VAR_INPUT("SINT", true), NameVisible(false)]sbyte IN1
            ) => (sbyte)(-IN1);

        public static bool __Process_ENO(
            out sbyte OUT,
            [VAR_INPUT("SINT", true), NameVisible(false)]sbyte IN1
            )
        {
            OUT = __Process(IN1);

            return (IN1 != SByte.MinValue);
        }

        public static float __Process(
            [VAR_INPUT("REAL", true), NameVisible(false)]float IN1
            ) => (-IN1);
        
        public static bool __Process_ENO(
            out float OUT,
            [VAR_INPUT("REAL", true), NameVisible(false)]float IN1
            )
        {
            OUT = __Process(IN1);

            if (Single.IsNaN(IN1))
                return false;

            if (Single.IsInfinity(IN1))
                return false;

            return true;
        }

        /// <summary>
        /// Promoted to int first: IN1 = 1 becomes -1 and then 65,535 after the cast.
        /// </summary>
        public static ushort __Process(
            [VAR_INPUT("UINT", true), NameVisible(false)]ushort IN1
            ) => (ushort)(-IN1);

        public static bool __Process_ENO(
            out ushort OUT,
            [VAR_INPUT("UINT", true), NameVisible(false)]ushort IN1
            )
        {
            OUT = __Process(IN1);
            return IN1 == 0;
        }

        /// <summary>
        /// Unary minus on a uint yields a long, so IN1 = 1 gives -1 and the cast gives
        /// 4,294,967,295.
        /// </summary>
        public static uint __Process(
            [VAR_INPUT("UDINT", true), NameVisible(false)]uint IN1
            ) => (uint)(-IN1);

        public static bool __Process_ENO(
            out uint OUT,
            [VAR_INPUT("UDINT", true), NameVisible(false)]uint IN1
            )
        {
            OUT = __Process(IN1);
            return IN1 == 0;
        }

        /// <summary>
        /// Takes NEG and IN1 by ref Any and has an empty body, so neither is read or written here.
        /// </summary>
        public static void __Process(
            ref Any NEG,
            [VAR_INPUT("ANY_NUM", true), NameVisible(false)] ref Any IN1)
        {
        }
    }
}
