/*
 * Tests two values of the same elementary type for inequality with C#'s != operator, with one
 * __Process overload for BOOL, each signed and unsigned integer width, REAL and LREAL. Each
 * __Process_ENO calls the matching __Process to fill OUT and then reports whether the inputs were
 * usable. That report is always true for BOOL and the integers, and false for REAL and LREAL when
 * either input is NaN or infinite. OUT is set before those checks, so it holds the comparison
 * result even when the ENO result is false.
 */
using System;
using Pilot.Iec61131;

namespace PILOT_61131
{
    // NE
    // The following lines define the IEC functions in IEC syntax as an <see cref="IecFunction"/> attribute
    //FUNCTION NE : BOOL

    //VAR_INPUT
    //    IN1: ANY_ELEMENTARY;
    //    IN2: ANY_ELEMENTARY;
    //END_VAR
    // Documentation
    // Implementation
    [FUNCTION("BOOL", IsInline = true)]
    public static class NE
    {
        /// <summary>
        /// Returns false without reading either input; only the typed overloads compare values.
        /// </summary>
        public static bool __Process(
        [VAR_INPUT("ANY_ELEMENTARY", true), NameVisible(false)] ref Any IN1,
        [VAR_INPUT("ANY_ELEMENTARY", true), NameVisible(false)] ref Any IN2)
        {
            return false;
        }

        /// <summary>
        /// For bool, != acts as exclusive or: it is true exactly when one input is true and the
        /// other false.
        /// </summary>
        public static bool __Process(
            [VAR_INPUT("BOOL", true), NameVisible(false)] bool IN1,
            [VAR_INPUT("BOOl", true), NameVisible(false)] bool IN2
            ) => (IN1 != IN2);

        public static bool __Process_ENO(
            out bool OUT,
            [VAR_INPUT("BOOL", true), NameVisible(false)] bool IN1,
            [VAR_INPUT("BOOL", true), NameVisible(false)] bool IN2
            )
        {
            // Calls the bool __Process so the comparison lives in one place; both arguments are
            // bool, so only that overload matches.
            OUT = __Process(IN1, IN2);
            return true;
        }

        /// <summary>
        /// Both bytes are promoted to int before comparing, which cannot change the outcome.
        /// </summary>
        public static bool __Process(
            [VAR_INPUT("USINT", true), NameVisible(false)] byte IN1,
            [VAR_INPUT("USINT", true), NameVisible(false)] byte IN2
            ) => (IN1 != IN2);

        public static bool __Process_ENO(
            out bool OUT,
            [VAR_INPUT("USINT", true), NameVisible(false)] byte IN1,
            [VAR_INPUT("USINT", true), NameVisible(false)] byte IN2
            )
        {
            OUT = __Process(IN1, IN2);
            return true;
        }

        /// <summary>
        /// NaN is unequal to everything, itself included, so a NaN input makes this return true;
        /// two infinities of the same sign compare equal.
        /// </summary>
        public static bool __Process(
            [VAR_INPUT("LREAL", true), NameVisible(false)] double IN1,
            [VAR_INPUT("LREAL", true), NameVisible(false)] double IN2
            ) => (IN1 != IN2);

        public static bool __Process_ENO(
            out bool OUT,
            [VAR_INPUT("LREAL", true), NameVisible(false)] double IN1,
            [VAR_INPUT("LREAL", true), NameVisible(false)] double IN2
            )
        {
            // OUT keeps this result even when the checks below reject the inputs, e.g. IN1 = IN2 =
            // NaN gives OUT = true and a false return.
            OUT = __Process(IN1, IN2);

            if (Double.IsNaN(IN1) || Double.IsNaN(IN2))
                return false;

            // Infinity is rejected too: IN1 = IN2 = +∞ gives OUT = false and a false return.
            if (Double.IsInfinity(IN1) || Double.IsInfinity(IN2))
                return false;

            return true;
        }

        /// <summary>
        /// The shorts are compared after promotion to int, with the same result as comparing them
        /// directly.
        /// </summary>
        public static bool __Process(
            [VAR_INPUT("INT", true), NameVisible(false)] short IN1,
            [VAR_INPUT("INT", true), NameVisible(false)] short IN2
            ) => (IN1 != IN2);

        public static bool __Process_ENO(
            out bool OUT,
            [VAR_INPUT("INT", true), NameVisible(false)] short IN1,
            [VAR_INPUT("INT", true), NameVisible(false)] short IN2
            )
        {
            // Integer inputs have no invalid values, so this and each other integer ENO overload
            // always return true.
            OUT = __Process(IN1, IN2);
            return true;
        }

        public static bool __Process(
            [VAR_INPUT("DINT", true), NameVisible(false)] int IN1,
            [VAR_INPUT("DINT", true), NameVisible(false)] int IN2
            ) => (IN1 != IN2);

        public static bool __Process_ENO(
            out bool OUT,
            [VAR_INPUT("DINT", true), NameVisible(false)] int IN1,
            [VAR_INPUT("DINT", true), NameVisible(false)] int IN2
            )
        {
            OUT = __Process(IN1, IN2);
            return true;
        }

        public static bool __Process(
            [VAR_INPUT("LINT", true), NameVisible(false)] long IN1,
            [VAR_INPUT("LINT", true), NameVisible(false)] long IN2
            ) => (IN1 != IN2);

        public static bool __Process_ENO(
            out bool OUT,
            [VAR_INPUT("LINT", true), NameVisible(false)] long IN1,
            [VAR_INPUT("LINT", true), NameVisible(false)] long IN2
            )
        {
            OUT = __Process(IN1, IN2);
            return true;
        }

        public static bool __Process(
            [VAR_INPUT("SINT", true), NameVisible(false)] sbyte IN1,
            [VAR_INPUT("SINT", true), NameVisible(false)] sbyte IN2
            ) => (IN1 != IN2);

        public static bool __Process_ENO(
            out bool OUT,
            [VAR_INPUT("SINT", true), NameVisible(false)] sbyte IN1,
            [VAR_INPUT("SINT", true), NameVisible(false)] sbyte IN2
            )
        {
            OUT = __Process(IN1, IN2);
            return true;
        }

        /// <summary>
        /// Both inputs are floats, so the comparison runs in float precision with no rounding of
        /// its own.
        /// </summary>
        public static bool __Process(
            [VAR_INPUT("REAL", true), NameVisible(false)] float IN1,
            [VAR_INPUT("REAL", true), NameVisible(false)] float IN2
            ) => (IN1 != IN2);

        public static bool __Process_ENO(
            out bool OUT,
            [VAR_INPUT("REAL", true), NameVisible(false)] float IN1,
            [VAR_INPUT("REAL", true), NameVisible(false)] float IN2
            )
        {
            // As with LREAL, OUT is set first and the Single checks below only decide the return
            // value.
            OUT = __Process(IN1, IN2);

            if (Single.IsNaN(IN1) || Single.IsNaN(IN2))
                return false;

            if (Single.IsInfinity(IN1) || Single.IsInfinity(IN2))
                return false;

            return true;
        }

        public static bool __Process(
            [VAR_INPUT("UINT", true), NameVisible(false)] ushort IN1,
            [VAR_INPUT("UINT", true), NameVisible(false)] ushort IN2
            ) => (IN1 != IN2);

        public static bool __Process_ENO(
            out bool OUT,
            [VAR_INPUT("UINT", true), NameVisible(false)] ushort IN1,
            [VAR_INPUT("UINT", true), NameVisible(false)] ushort IN2
            )
        {
            OUT = __Process(IN1, IN2);
            return true;
        }

        public static bool __Process(
            [VAR_INPUT("UDINT", true), NameVisible(false)] uint IN1,
            [VAR_INPUT("UDINT", true), NameVisible(false)] uint IN2
            ) => (IN1 != IN2);

        public static bool __Process_ENO(
            out bool OUT,
            [VAR_INPUT("UDINT", true), NameVisible(false)] uint IN1,
            [VAR_INPUT("UDINT", true), NameVisible(false)] uint IN2
            )
        {
            OUT = __Process(IN1, IN2);
            return true;
        }
    }
}
