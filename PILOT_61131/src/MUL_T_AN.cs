/*
 * Multiplies a TIME value, held as a uint, by any IEC numeric input, integer or floating point;
 * the result is uint except in the LINT pair, which uses long. Each input type has a __Process
 * overload giving the product and a __Process_ENO overload that recomputes it in a wider type. The
 * ENO assigns MUL first and then returns whether the value is valid and within range. The integer
 * pairs follow the same widening and range rules as the ANY_INT set in MUL_T_AI. The REAL and
 * LREAL pairs add NaN and infinity checks, and their cast truncates fractional products toward
 * zero.
 */
using System;
using Pilot.Iec61131;

namespace PILOT_61131
{
    // MUL_T_AN
    // The following lines define the IEC functions in IEC syntax as an <see cref="IecFunction"/> attribute
    //FUNCTION MUL_T_AN : TIME

    //VAR_INPUT
    //    IN1 : TIME;
    //    IN2 : ANY_NUM;
    //END_VAR
    // Documentation
    // Implementation
    [FUNCTION("TIME", IsInline = true)]
    [Obsolete("Please use MUL_TIME instead.")]
    public static class MUL_T_AN
    {
        /// <summary>
        /// Returns 0 without reading IN2; real arithmetic happens only in the typed overloads.
        /// </summary>
        public static uint __Process(
            [VAR_INPUT("TIME"), NameVisible(false)] uint IN1,
            [VAR_INPUT("ANY_NUM", true), NameVisible(false)] ref Any IN2)
        {
            return 0;
        }
        /// <summary>
        /// Computed in uint, so an overflowing product wraps modulo 2^32 in the default unchecked
        /// context.
        /// </summary>
        public static uint __Process(
            [VAR_INPUT("TIME"), NameVisible(false)] uint IN1,
            [VAR_INPUT("USINT", true), NameVisible(false)] byte IN2
            ) => (IN1 * IN2);

        public static bool __Process_ENO(
            out uint MUL,
            [VAR_INPUT("TIME"), NameVisible(false)] uint IN1,
            [VAR_INPUT("USINT", true), NameVisible(false)] byte IN2
            )
        {
            IecUnsignedLarge MUL_T_AN_temp = (ulong)IN1 * IN2;
            MUL = (uint)MUL_T_AN_temp;

            return (MUL_T_AN_temp >= UInt32.MinValue) && (MUL_T_AN_temp <= UInt32.MaxValue);
        }
        /// <summary>
        /// uint times double is computed in double, and the cast drops the fraction toward zero:
        /// IN1 = 1000 and IN2 = 0.0015 give 1.5, then 1. For a NaN, infinite or out-of-range
        /// product, the C# language leaves the converted uint unspecified.
        /// </summary>
        public static uint __Process(
            [VAR_INPUT("TIME"), NameVisible(false)] uint IN1,
            [VAR_INPUT("LREAL", true), NameVisible(false)] double IN2
            ) => (uint)(IN1 * IN2);

        public static bool __Process_ENO(
            out uint MUL,
            [VAR_INPUT("TIME"), NameVisible(false)] uint IN1,
            [VAR_INPUT("LREAL", true), NameVisible(false)] double IN2
            )
        {
            // MUL is assigned before any check, so it always gets a value even when the function
            // reports false.
            double MUL_T_AN_temp = IN1 * IN2;
            MUL = (uint)MUL_T_AN_temp;

            if (Double.IsNaN(MUL_T_AN_temp) || Double.IsNaN(IN2))
                return false;

            if (Double.IsInfinity(MUL_T_AN_temp) || Double.IsInfinity(IN2))
                return false;

            // The range test uses the untruncated double. So IN1 = 1000 and IN2 = -0.0005 give
            // -0.5 and return false even though the cast yields 0; likewise a product of
            // 4,294,967,295.5 is rejected.
            return (MUL_T_AN_temp >= UInt32.MinValue) && (MUL_T_AN_temp <= UInt32.MaxValue);
        }
        /// <summary>
        /// uint times short is promoted to long and is exact. The cast keeps the low 32 bits, so
        /// negative products become large TIME values.
        /// </summary>
        public static uint __Process(
            [VAR_INPUT("TIME"), NameVisible(false)] uint IN1,
            [VAR_INPUT("INT", true), NameVisible(false)] short IN2
            ) => (uint)(IN1 * IN2);

        public static bool __Process_ENO(
            out uint MUL,
            [VAR_INPUT("TIME"), NameVisible(false)] uint IN1,
            [VAR_INPUT("INT", true), NameVisible(false)] short IN2
            )
        {
            // Negative products fail the 0..UInt32.MaxValue test while MUL keeps the wrapped
            // value.
            IecSignedLarge MUL_T_AN_temp = IN1 * IN2;
            MUL = (uint)MUL_T_AN_temp;

            return (MUL_T_AN_temp >= UInt32.MinValue) && (MUL_T_AN_temp <= UInt32.MaxValue);
        }
        public static uint __Process(
            [VAR_INPUT("TIME"), NameVisible(false)] uint IN1,
            [VAR_INPUT("DINT", true), NameVisible(false)] int IN2
            ) => (uint)(IN1 * IN2);

        public static bool __Process_ENO(
            out uint MUL,
            [VAR_INPUT("TIME"), NameVisible(false)] uint IN1,
            [VAR_INPUT("DINT", true), NameVisible(false)] int IN2
            )
        {
            IecSignedLarge MUL_T_AN_temp = IN1 * IN2;
            MUL = (uint)MUL_T_AN_temp;

            return (MUL_T_AN_temp >= UInt32.MinValue) && (MUL_T_AN_temp <= UInt32.MaxValue);
        }

        /// <summary>
        /// Returns long, so the LINT result is not narrowed to the uint used for TIME elsewhere.
        /// </summary>
        public static long __Process(
            [VAR_INPUT("TIME"), NameVisible(false)] uint IN1,
            [VAR_INPUT("LINT", true), NameVisible(false)] long IN2
            ) => (IN1 * IN2);

        public static bool __Process_ENO(
            out long MUL,
            [VAR_INPUT("TIME"), NameVisible(false)] uint IN1,
            [VAR_INPUT("LINT", true), NameVisible(false)] long IN2
            )
        {
            // uint times long can wrap in long, so success is judged by dividing back rather than
            // by a bounds test. E.g. IN1 = 2 and IN2 = 2^62 give 2^63, which wraps to
            // Int64.MinValue; divided by 2 that is -2^62, not IN2, so the result is false.
            IecSignedLarge MUL_temp = IN1 * IN2;
            MUL = MUL_temp;

            // The product wrapped when dividing it back does not give IN2.
            return IN1 == 0 || MUL_temp / IN1 == IN2;
        }

        public static uint __Process(
            [VAR_INPUT("TIME"), NameVisible(false)] uint IN1,
            [VAR_INPUT("SINT", true), NameVisible(false)] sbyte IN2
            ) => (uint)(IN1 * IN2);

        public static bool __Process_ENO(
            out uint MUL,
            [VAR_INPUT("TIME"), NameVisible(false)] uint IN1,
            [VAR_INPUT("SINT", true), NameVisible(false)] sbyte IN2
            )
        {
            IecSignedLarge MUL_T_AN_temp = IN1 * IN2;
            MUL = (uint)MUL_T_AN_temp;

            return (MUL_T_AN_temp >= UInt32.MinValue) && (MUL_T_AN_temp <= UInt32.MaxValue);
        }
        /// <summary>
        /// uint times float is computed in float, not double, so precision is float's: IN1 =
        /// 16,777,217 and IN2 = 1 give 16,777,216.
        /// </summary>
        public static uint __Process(
            [VAR_INPUT("TIME"), NameVisible(false)] uint IN1,
            [VAR_INPUT("REAL", true), NameVisible(false)] float IN2
            ) => (uint)(IN1 * IN2);

        public static bool __Process_ENO(
            out uint MUL,
            [VAR_INPUT("TIME"), NameVisible(false)] uint IN1,
            [VAR_INPUT("REAL", true), NameVisible(false)] float IN2
            )
        {
            // The product is formed in float and only then widened. A float overflow, e.g. IN1 =
            // 4,000,000,000 and IN2 = 1e30, becomes infinity, which the check below turns into
            // false.
            double MUL_T_AN_temp = IN1 * IN2;
            MUL = (uint)MUL_T_AN_temp;

            if (Double.IsNaN(MUL_T_AN_temp) || Single.IsNaN(IN2))
                return false;

            if (Double.IsInfinity(MUL_T_AN_temp) || Single.IsInfinity(IN2))
                return false;

            return (MUL_T_AN_temp >= UInt32.MinValue) && (MUL_T_AN_temp <= UInt32.MaxValue);
        }
        /// <summary>
        /// ushort converts to uint, so this product is computed in uint and wraps on overflow.
        /// </summary>
        public static uint __Process(
            [VAR_INPUT("TIME"), NameVisible(false)] uint IN1,
            [VAR_INPUT("UINT", true), NameVisible(false)] ushort IN2
            ) => (IN1 * IN2);

        public static bool __Process_ENO(
            out uint MUL,
            [VAR_INPUT("TIME"), NameVisible(false)] uint IN1,
            [VAR_INPUT("UINT", true), NameVisible(false)] ushort IN2
            )
        {
            // ulong holds any uint × uint product exactly, so the upper bound is the only test
            // that can fail.
            IecUnsignedLarge MUL_T_AN_temp = (ulong)IN1 * IN2;
            MUL = (uint)MUL_T_AN_temp;

            return (MUL_T_AN_temp >= UInt32.MinValue) && (MUL_T_AN_temp <= UInt32.MaxValue);
        }
        public static uint __Process(
            [VAR_INPUT("TIME"), NameVisible(false)] uint IN1,
            [VAR_INPUT("UDINT", true), NameVisible(false)] uint IN2
            ) => (IN1 * IN2);

        public static bool __Process_ENO(
            out uint MUL,
            [VAR_INPUT("TIME"), NameVisible(false)] uint IN1,
            [VAR_INPUT("UDINT", true), NameVisible(false)] uint IN2
            )
        {
            // The largest possible product, about 1.8 × 10^19, still fits in ulong, so this check
            // is never fooled by wrapping.
            IecUnsignedLarge MUL_T_AN_temp = (ulong)IN1 * IN2;
            MUL = (uint)MUL_T_AN_temp;

            return (MUL_T_AN_temp >= UInt32.MinValue) && (MUL_T_AN_temp <= UInt32.MaxValue);
        }
    }
}
