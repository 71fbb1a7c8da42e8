/*
 * Computes the integer remainder for IEC 61131 integer types through static overloads keyed by C#
 * primitive type. The __Process forms apply the C# % operator, whose result takes the sign of IN1,
 * and cast back to the input type. The __Process_ENO forms first handle the cases the operator
 * cannot. A zero divisor returns IN1 with ENO false. For DINT and LINT, a divisor of -1 yields 0
 * without dividing. The generic Any form has an empty body.
 */
namespace PILOT_61131
{
    using Pilot.Iec61131;

    [FUNCTION("ANY_INT", IsInline = true)]
    public static class MOD
    {
        public static byte __Process([VAR_INPUT("USINT", true), NameVisible(false)] byte IN1, [VAR_INPUT("USINT", true), NameVisible(false)] byte IN2)
        {
            // byte operands are promoted to int before %, and the remainder is smaller than IN2,
            // so the cast back loses nothing. With IN2 = 0 the operator throws
            // DivideByZeroException; the ENO form checks for zero first.
            return (byte) (IN1 % IN2);
        }
        public static short __Process([VAR_INPUT("INT", true), NameVisible(false)] short IN1, [VAR_INPUT("INT", true), NameVisible(false)] short IN2)
        {
            // The sign follows IN1: -7 % 3 gives -1, while 7 % -3 gives 1.
            return (short) (IN1 % IN2);
        }
        public static int __Process([VAR_INPUT("DINT", true), NameVisible(false)] int IN1, [VAR_INPUT("DINT", true), NameVisible(false)] int IN2)
        {
            return IN1 % IN2;
        }
        public static long __Process([VAR_INPUT("LINT", true), NameVisible(false)] long IN1, [VAR_INPUT("LINT", true), NameVisible(false)] long IN2)
        {
            return IN1 % IN2;
        }
        public static sbyte __Process([VAR_INPUT("SINT", true), NameVisible(false)] sbyte IN1, [VAR_INPUT("SINT", true), NameVisible(false)] sbyte IN2)
        {
            return (sbyte) (IN1 % IN2);
        }
        public static ushort __Process([VAR_INPUT("UINT", true), NameVisible(false)] ushort IN1, [VAR_INPUT("UINT", true), NameVisible(false)] ushort IN2)
        {
            return (ushort) (IN1 % IN2);
        }
        public static uint __Process([VAR_INPUT("UDINT", true), NameVisible(false)] uint IN1, [VAR_INPUT("UDINT", true), NameVisible(false)] uint IN2)
        {
            // Computed in ulong and narrowed; the remainder is below IN2, so it always fits in
            // uint.
            return (uint) ((ulong) IN1 % IN2);
        }

        public static void __Process(ref Any MOD, [VAR_INPUT("ANY_INT", true), NameVisible(false)] ref Any IN1, [VAR_INPUT("ANY_INT", true), NameVisible(false)] ref Any IN2)
        {
        }

        public static bool __Process_ENO(out byte MOD, [VAR_INPUT("USINT", true), NameVisible(false)] byte IN1, [VAR_INPUT("USINT", true), NameVisible(false)] byte IN2)
        {
            // A zero divisor passes IN1 through unchanged and returns ENO false, e.g. IN1 = 7 and
            // IN2 = 0 give MOD 7 with ENO false. The other ENO forms follow the same rule.
            if (IN2 == 0)
            {
                MOD = IN1;
                return false;
            }

            int result = IN1 % IN2;
            MOD = (byte) result;
            return true;
        }

        public static bool __Process_ENO(out short MOD, [VAR_INPUT("INT", true), NameVisible(false)] short IN1, [VAR_INPUT("INT", true), NameVisible(false)] short IN2)
        {
            if (IN2 == 0)
            {
                MOD = IN1;
                return false;
            }

            // short operands are promoted to int, so -32768 % -1 is computed in int as 0 without
            // overflow; this is why the INT and SINT forms need no -1 case.
            int result = IN1 % IN2;
            MOD = (short) result;
            return true;
        }

        /// <summary>
        /// For IN1 = int.MinValue and IN2 = -1 the division overflows DINT: MOD is 0 and ENO is false.
        /// </summary>
        public static bool __Process_ENO(out int MOD, [VAR_INPUT("DINT", true), NameVisible(false)] int IN1, [VAR_INPUT("DINT", true), NameVisible(false)] int IN2)
        {
            if (IN2 == 0)
            {
                MOD = IN1;
                return false;
            }
            // Any value modulo -1 is 0, so the result is set without the % operator, which is
            // therefore never reached with int.MinValue and -1.
            if (IN2 == -1)
            {
                MOD = 0;
                return IN1 != int.MinValue;
            }

            int result = (int) ((IN1 % IN2));
            MOD = result;
            return true;
        }

        public static bool __Process_ENO(out long MOD, [VAR_INPUT("LINT", true), NameVisible(false)] long IN1, [VAR_INPUT("LINT", true), NameVisible(false)] long IN2)
        {
            if (IN2 == 0)
            {
                MOD = IN1;
                return false;
            }
            if (IN2 == -1)
            {
                MOD = 0;
                // As in the DINT form, MOD is 0 for every IN1, and ENO is false only when IN1 is
                // long.MinValue.
                return IN1 != long.MinValue;
            }

            long result = (IN1 % IN2);
            MOD = result;
            return true;
        }

        public static bool __Process_ENO(out sbyte MOD, [VAR_INPUT("SINT", true), NameVisible(false)] sbyte IN1, [VAR_INPUT("SINT", true), NameVisible(false)] sbyte IN2)
        {
            if (IN2 == 0)
            {
                MOD = IN1;
                return false;
            }

            int result = IN1 % IN2;
            MOD = (sbyte) result;
            return true;
        }

        public static bool __Process_ENO(out ushort MOD, [VAR_INPUT("UINT", true), NameVisible(false)] ushort IN1, [VAR_INPUT("UINT", true), NameVisible(false)] ushort IN2)
        {
            if (IN2 == 0)
            {
                MOD = IN1;
                return false;
            }

            int result = IN1 % IN2;
            MOD = (ushort) result;
            return true;
        }

        public static bool __Process_ENO(out uint MOD, [VAR_INPUT("UDINT", true), NameVisible(false)] uint IN1, [VAR_INPUT("UDINT", true), NameVisible(false)] uint IN2)
        {
            if (IN2 == 0)
            {
                MOD = IN1;
                return false;
            }

            // uint % uint is computed in uint and then widened to long, so the cast back restores
            // the exact remainder.
            long result = IN1 % IN2;
            MOD = (uint) result;
            return true;
        }
    }
}
