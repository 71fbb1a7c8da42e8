/*
 * Subtracts IN2 from IN1 for nine numeric types. The plain overloads return the difference, with
 * the integer types wrapping around on overflow. The __Process_ENO overloads write that same
 * wrapped difference to SUB and return whether the exact difference fits the type. Most integer
 * checks form the exact difference in a wider type and compare it with the range. LINT has no
 * wider type, so it tests the operands instead. The real checks require finite inputs and a finite
 * result.
 */
namespace PILOT_61131
{
    /// <summary>
    /// Subtrahiert zwei Datentypen des gleichen Typs:
    /// USINT, LREAL, INT, DINT, LINT, SINT, REAL, UINT, UDINT
    /// In 135 und 168, ENO=0, falls (EN=0) oder (IN1 < IN2) ist.
    /// 
    /// Syntax: 
    /// SUB
    /// </summary>
    [Pilot.Iec61131.FUNCTION("ANY_NUM", IsInline = true)]
    public static class SUB
    {
        public static byte __Process([Pilot.Iec61131.VAR_INPUT("USINT", true)][Pilot.Iec61131.NameVisible(false)] byte IN1, [Pilot.Iec61131.VAR_INPUT("USINT", true)][Pilot.Iec61131.NameVisible(false)] byte IN2)
        {
            // The bytes are promoted to int, so 3 - 5 is -2 and the cast wraps it to 254.
            return (byte)(IN1 - IN2);
        }

        public static double __Process([Pilot.Iec61131.VAR_INPUT("LREAL", true)][Pilot.Iec61131.NameVisible(false)] double IN1, [Pilot.Iec61131.VAR_INPUT("LREAL", true)][Pilot.Iec61131.NameVisible(false)] double IN2)
        {
            return IN1 - IN2;
        }

        public static short __Process([Pilot.Iec61131.VAR_INPUT("INT", true)][Pilot.Iec61131.NameVisible(false)] short IN1, [Pilot.Iec61131.VAR_INPUT("INT", true)][Pilot.Iec61131.NameVisible(false)] short IN2)
        {
            // The int difference of two shorts is exact, but the cast wraps it; -32768 - 1 gives
            // 32767.
            return (short)(IN1 - IN2);
        }

        public static int __Process([Pilot.Iec61131.VAR_INPUT("DINT", true)][Pilot.Iec61131.NameVisible(false)] int IN1, [Pilot.Iec61131.VAR_INPUT("DINT", true)][Pilot.Iec61131.NameVisible(false)] int IN2)
        {
            // In C#'s default unchecked context this wraps, so int.MinValue - 1 yields
            // int.MaxValue.
            return IN1 - IN2;
        }

        public static long __Process([Pilot.Iec61131.VAR_INPUT("LINT", true)][Pilot.Iec61131.NameVisible(false)] long IN1, [Pilot.Iec61131.VAR_INPUT("LINT", true)][Pilot.Iec61131.NameVisible(false)] long IN2)
        {
            return IN1 - IN2;
        }

        public static sbyte __Process([Pilot.Iec61131.VAR_INPUT("SINT", true)][Pilot.Iec61131.NameVisible(false)] sbyte IN1, [Pilot.Iec61131.VAR_INPUT("SINT", true)][Pilot.Iec61131.NameVisible(false)] sbyte IN2)
        {
            return (sbyte)(IN1 - IN2);
        }

        public static float __Process([Pilot.Iec61131.VAR_INPUT("REAL", true)][Pilot.Iec61131.NameVisible(false)] float IN1, [Pilot.Iec61131.VAR_INPUT("REAL", true)][Pilot.Iec61131.NameVisible(false)] float IN2)
        {
            return IN1 - IN2;
        }

        public static ushort __Process([Pilot.Iec61131.VAR_INPUT("UINT", true)][Pilot.Iec61131.NameVisible(false)] ushort IN1, [Pilot.Iec61131.VAR_INPUT("UINT", true)][Pilot.Iec61131.NameVisible(false)] ushort IN2)
        {
            // 1 - 2 is -1 as an int, and the cast wraps it to 65535.
            return (ushort)(IN1 - IN2);
        }

        public static uint __Process([Pilot.Iec61131.VAR_INPUT("UDINT", true)][Pilot.Iec61131.NameVisible(false)] uint IN1, [Pilot.Iec61131.VAR_INPUT("UDINT", true)][Pilot.Iec61131.NameVisible(false)] uint IN2)
        {
            // uint subtraction wraps on its own, so 0 - 1 gives 4294967295.
            return (uint)(IN1 - IN2);
        }

        public static void __Process(ref Pilot.Iec61131.Any SUB, [Pilot.Iec61131.VAR_INPUT("ANY_NUM", true)][Pilot.Iec61131.NameVisible(false)] Pilot.Iec61131.Any IN1, [Pilot.Iec61131.VAR_INPUT("ANY_NUM", true)][Pilot.Iec61131.NameVisible(false)] Pilot.Iec61131.Any IN2)
        {
        }

        public static bool __Process_ENO(out byte SUB, [Pilot.Iec61131.VAR_INPUT("USINT", true)][Pilot.Iec61131.NameVisible(false)] byte IN1, [Pilot.Iec61131.VAR_INPUT("USINT", true)][Pilot.Iec61131.NameVisible(false)] byte IN2)
        {
            SUB = (byte)(IN1 - IN2);
            // An unsigned difference fits exactly when IN1 is not below IN2. 3 - 5 stores 254 and
            // returns false.
            return IN1 >= IN2;
        }

        public static bool __Process_ENO(out double SUB, [Pilot.Iec61131.VAR_INPUT("LREAL", true)][Pilot.Iec61131.NameVisible(false)] double IN1, [Pilot.Iec61131.VAR_INPUT("LREAL", true)][Pilot.Iec61131.NameVisible(false)] double IN2)
        {
            SUB = IN1 - IN2;
            // The difference and both operands must be finite. double.MaxValue minus
            // -double.MaxValue overflows to infinity and returns false, and an infinite operand
            // fails even when the difference would be finite.
            return !(double.IsNaN(SUB) || double.IsInfinity(SUB)) && !(double.IsNaN(IN1) || double.IsInfinity(IN1)) && !(double.IsNaN(IN2) || double.IsInfinity(IN2));

        }

        public static bool __Process_ENO(out short SUB, [Pilot.Iec61131.VAR_INPUT("INT", true)][Pilot.Iec61131.NameVisible(false)] short IN1, [Pilot.Iec61131.VAR_INPUT("INT", true)][Pilot.Iec61131.NameVisible(false)] short IN2)
        {
            // The shorts are promoted to int, so the difference is exact before the range test.
            // -32768 - 1 = -32769 is out of range, so SUB holds 32767 and the method returns
            // false.
            long target = IN1 - IN2;
            SUB = (short)target;
            return target <= short.MaxValue && target >= short.MinValue;
        }

        public static bool __Process_ENO(out int SUB, [Pilot.Iec61131.VAR_INPUT("DINT", true)][Pilot.Iec61131.NameVisible(false)] int IN1, [Pilot.Iec61131.VAR_INPUT("DINT", true)][Pilot.Iec61131.NameVisible(false)] int IN2)
        {
            // Widening IN1 to long before subtracting keeps the difference exact. int.MinValue - 1
            // gives -2147483649, which is out of range.
            long target = (long)IN1 - IN2;
            SUB = (int)target;
            return target <= int.MaxValue && target >= int.MinValue;
        }

        public static bool __Process_ENO(out long SUB, [Pilot.Iec61131.VAR_INPUT("LINT", true)][Pilot.Iec61131.NameVisible(false)] long IN1, [Pilot.Iec61131.VAR_INPUT("LINT", true)][Pilot.Iec61131.NameVisible(false)] long IN2)
        {
            // The difference wraps here, so overflow is judged from the operands below.
            long temp = IN1 - IN2;
            SUB = temp;

            // With a negative IN2, the exact difference exceeds long.MaxValue only when IN1 >
            // long.MaxValue + IN2, and that sum cannot overflow. IN1 = long.MaxValue and IN2 = -1
            // give a bound of long.MaxValue - 1, so the method returns false.
            if (IN2 < 0 && IN1 > long.MaxValue + IN2)
                return false;
            // With a positive IN2, IN2 + long.MinValue stays in range. IN1 = long.MinValue and IN2
            // = 1 fall below the bound and return false. When IN2 is 0, neither test applies and
            // the method returns true.
            if ((IN2 > 0) && (IN1 < IN2 + long.MinValue))
                return false;
            return true;
        }

        public static bool __Process_ENO(out sbyte SUB, [Pilot.Iec61131.VAR_INPUT("SINT", true)][Pilot.Iec61131.NameVisible(false)] sbyte IN1, [Pilot.Iec61131.VAR_INPUT("SINT", true)][Pilot.Iec61131.NameVisible(false)] sbyte IN2)
        {
            // -128 - 1 = -129 fails the range test, and SUB holds 127.
            int target = IN1 - IN2;
            SUB = (sbyte)target;
            return target >= sbyte.MinValue && target <= sbyte.MaxValue;
        }

        public static bool __Process_ENO(out float SUB, [Pilot.Iec61131.VAR_INPUT("REAL", true)][Pilot.Iec61131.NameVisible(false)] float IN1, [Pilot.Iec61131.VAR_INPUT("REAL", true)][Pilot.Iec61131.NameVisible(false)] float IN2)
        {
            SUB = IN1 - IN2;
            // Same finiteness rule as LREAL, at float range.
            return !(float.IsNaN(SUB) || float.IsInfinity(SUB)) && !(float.IsNaN(IN1) || float.IsInfinity(IN1)) && !(float.IsNaN(IN2) || float.IsInfinity(IN2));
        }

        public static bool __Process_ENO(out ushort SUB, [Pilot.Iec61131.VAR_INPUT("UINT", true)][Pilot.Iec61131.NameVisible(false)] ushort IN1, [Pilot.Iec61131.VAR_INPUT("UINT", true)][Pilot.Iec61131.NameVisible(false)] ushort IN2)
        {
            // Widening to int before subtracting keeps the sign, so a negative target means IN2
            // exceeded IN1. 1 - 2 stores 65535 and returns false.
            int target = IN1;
            target -= IN2;
            SUB = (ushort)target;
            return target >= 0;
        }

        public static bool __Process_ENO(out uint SUB, [Pilot.Iec61131.VAR_INPUT("UDINT", true)][Pilot.Iec61131.NameVisible(false)] uint IN1, [Pilot.Iec61131.VAR_INPUT("UDINT", true)][Pilot.Iec61131.NameVisible(false)] uint IN2)
        {
            long target = (long)IN1 - IN2;
            SUB = (uint)target;
            // Same approach with long. 0 - 1 gives -1, SUB holds 4294967295, and the method
            // returns false.
            return target >= 0;
        }

    }
}
