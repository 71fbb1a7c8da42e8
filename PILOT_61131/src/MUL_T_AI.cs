/*
 * Multiplies a TIME value, held as a uint, by an IEC integer input, with one pair of overloads per
 * integer type. In each pair, __Process returns the product, and __Process_ENO writes the same
 * product to MUL and returns whether it fits the result type. Each ENO recomputes the product in a
 * wider type instead of calling __Process, so a change to one overload's arithmetic has to be
 * mirrored in its pair. All results are narrowed to uint except in the LINT pair, which returns
 * long.
 */
using System;
using Pilot.Iec61131;

namespace PILOT_61131
{
    // MUL_T_AI
    // The following lines define the IEC functions in IEC syntax as an <see cref="IecFunction"/> attribute
    //FUNCTION MUL_T_AI : TIME

    //VAR_INPUT
    //    IN1 : TIME;
    //    IN2 : ANY_INT;
    //END_VAR
    // Documentation
    // Implementation
    [FUNCTION("TIME", IsInline = true)]
    [Obsolete("Please use MUL_TIME instead.")]
    public static class MUL_T_AI
    {
        /// <summary>
        /// Returns 0 without reading IN2; only the typed overloads below do arithmetic.
        /// </summary>
        public static uint __Process(
            [VAR_INPUT("TIME"), NameVisible(false)] uint IN1,
            [VAR_INPUT("ANY_INT", true), NameVisible(false)] ref Any IN2)
        {
            return 0;
        }
        /// <summary>
        /// uint times byte is computed in uint, so an overflowing product wraps modulo 2^32 in the
        /// default unchecked context.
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
            // Widening to ulong first keeps the full product, at most 4,294,967,295 × 255, so the
            // range check sees the true value. E.g. IN1 = 20,000,000 and IN2 = 250 give
            // 5,000,000,000, so the result is false and MUL gets the low 32 bits, 705,032,704.
            IecUnsignedLarge MUL_T_AN_temp = (ulong)IN1 * IN2;
            MUL = (uint)MUL_T_AN_temp;

            return (MUL_T_AN_temp >= UInt32.MinValue) && (MUL_T_AN_temp <= UInt32.MaxValue);
        }
        /// <summary>
        /// uint times short is promoted to long, so the product is exact. The cast keeps only its
        /// low 32 bits, so IN1 = 1000 and IN2 = -1 come out as 4,294,966,296.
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
            // The long product is checked against 0..UInt32.MaxValue, so any negative IN2 with
            // nonzero IN1 yields false while MUL still holds the wrapped value.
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
            // Even the extremes, 4,294,967,295 times Int32.MinValue or Int32.MaxValue, fit in a
            // long, so this product never wraps before the range check.
            IecSignedLarge MUL_T_AN_temp = IN1 * IN2;
            MUL = (uint)MUL_T_AN_temp;

            return (MUL_T_AN_temp >= UInt32.MinValue) && (MUL_T_AN_temp <= UInt32.MaxValue);
        }

        /// <summary>
        /// The LINT pair returns long, so a negative product keeps its sign instead of being folded
        /// into uint.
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
            // Here uint times long is computed in long and can wrap, so a bounds test on the
            // stored value could not detect it. E.g. IN1 = 4 and IN2 = 2^62 give 2^64, which wraps
            // to 0; 0 / 4 is not 2^62, so the result is false. IN1 == 0 is tested first so the
            // division never divides by zero.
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
        /// ushort converts to uint, so this product is computed in uint and wraps like the USINT
        /// case.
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
            IecUnsignedLarge MUL_T_AN_temp = (ulong)IN1 * IN2;
            MUL = (uint)MUL_T_AN_temp;

            return (MUL_T_AN_temp >= UInt32.MinValue) && (MUL_T_AN_temp <= UInt32.MaxValue);
        }
        /// <summary>
        /// Two uints multiply in uint and wrap. The ENO below widens to ulong, where even
        /// 4,294,967,295 squared fits, so its check sees the true product. E.g. 3,000,000,000 × 2
        /// gives false and MUL = 1,705,032,704.
        /// </summary>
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
            IecUnsignedLarge MUL_T_AN_temp = (ulong)IN1 * IN2;
            MUL = (uint)MUL_T_AN_temp;

            return (MUL_T_AN_temp >= UInt32.MinValue) && (MUL_T_AN_temp <= UInt32.MaxValue);
        }
    }
}
