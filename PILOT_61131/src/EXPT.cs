/*
 * Raises a real base to a power of any numeric type. Every overload delegates to Math.Pow in
 * double precision. The REAL-base overloads narrow the result back to float. The plain __Process
 * overloads return the power. Each __Process_ENO pair stores it in EXPT and returns false if the
 * base, a floating-point exponent or the result matches an infinity or NaN bit pattern. Integer
 * exponents are never checked because they cannot be non-finite.
 */
using System;

using Pilot.Iec61131;

namespace PILOT_61131
{
    [FUNCTION("ANY_REAL", IsInline = true)]
    static public class EXPT
    {
        /// <summary>
        /// The byte exponent widens to double exactly, so the range 0..255 reaches Math.Pow
        /// unchanged. Math.Pow(x, 0) gives 1 for every x.
        /// </summary>
        static public double __Process([VAR_INPUT("LREAL")][NameVisible(false)] double IN1, [VAR_INPUT("USINT", true), NameVisible(false)] byte IN2) => Math.Pow(IN1, IN2);
        static public bool __Process_ENO(out double EXPT, [VAR_INPUT("LREAL")][NameVisible(false)] double IN1, [VAR_INPUT("USINT", true), NameVisible(false)] byte IN2)
        {
            unsafe
            {
                // EXPT is written first, so the caller receives the computed power even when the
                // status below is false.
                EXPT = Math.Pow(IN1, IN2);
                // The result is copied to a local because C# does not allow taking the address of
                // an out parameter without a fixed statement, and the bit tests below need a
                // pointer.
                double result = EXPT;
                // The base is checked first: with IN1 = +∞ and IN2 = 2, EXPT becomes +∞ and the
                // method returns false here.
                if (*(ulong*)&IN1 == 0x7FF0000000000000 || *(ulong*)&IN1 == 0xFFF0000000000000 || *(ulong*)&IN1 == 0xFFF8000000000000) return false;
                // This catches overflow from finite inputs. For example, Math.Pow(2.0, 255) ≈
                // 5.8e76 passes, while a double exponent of 1100 gives +∞ and fails.
                if (*(ulong*)&result == 0x7FF0000000000000 || *(ulong*)&result == 0xFFF0000000000000 || *(ulong*)&result == 0xFFF8000000000000) return false;
            }
            return true;
        }
        static public double __Process([VAR_INPUT("LREAL")][NameVisible(false)] double IN1, [VAR_INPUT("LREAL", true), NameVisible(false)] double IN2) => Math.Pow(IN1, IN2);
        static public bool __Process_ENO(out double EXPT, [VAR_INPUT("LREAL")][NameVisible(false)] double IN1, [VAR_INPUT("LREAL", true), NameVisible(false)] double IN2)
        {
            unsafe
            {
                EXPT = Math.Pow(IN1, IN2);
                double result = EXPT;
                if (*(ulong*)&IN1 == 0x7FF0000000000000 || *(ulong*)&IN1 == 0xFFF0000000000000 || *(ulong*)&IN1 == 0xFFF8000000000000) return false;
                // Only the double-exponent overloads check IN2, because the integer exponents have
                // no non-finite values.
                if (*(ulong*)&IN2 == 0x7FF0000000000000 || *(ulong*)&IN2 == 0xFFF0000000000000 || *(ulong*)&IN2 == 0xFFF8000000000000) return false;
                // Math.Pow(-8.0, 0.5) yields NaN. It is rejected only if its bits equal the NaN
                // pattern tested here.
                if (*(ulong*)&result == 0x7FF0000000000000 || *(ulong*)&result == 0xFFF0000000000000 || *(ulong*)&result == 0xFFF8000000000000) return false;
            }
            return true;
        }
        /// <summary>
        /// A negative short exponent can divide by zero. Math.Pow(0.0, -1) is +∞, so the status of
        /// the paired _ENO overload is false.
        /// </summary>
        static public double __Process([VAR_INPUT("LREAL")][NameVisible(false)] double IN1, [VAR_INPUT("INT", true), NameVisible(false)] short IN2) => Math.Pow(IN1, IN2);
        static public bool __Process_ENO(out double EXPT, [VAR_INPUT("LREAL")][NameVisible(false)] double IN1, [VAR_INPUT("INT", true), NameVisible(false)] short IN2)
        {
            unsafe
            {
                EXPT = Math.Pow(IN1, IN2);
                double result = EXPT;
                if (*(ulong*)&IN1 == 0x7FF0000000000000 || *(ulong*)&IN1 == 0xFFF0000000000000 || *(ulong*)&IN1 == 0xFFF8000000000000) return false;
                if (*(ulong*)&result == 0x7FF0000000000000 || *(ulong*)&result == 0xFFF0000000000000 || *(ulong*)&result == 0xFFF8000000000000) return false;
            }
            return true;
        }
        /// <summary>
        /// A large int exponent overflows to infinity. For example, Math.Pow(10.0, 400) = +∞, which
        /// the result test below rejects.
        /// </summary>
        static public double __Process([VAR_INPUT("LREAL")][NameVisible(false)] double IN1, [VAR_INPUT("DINT", true), NameVisible(false)] int IN2) => Math.Pow(IN1, IN2);
        static public bool __Process_ENO(out double EXPT, [VAR_INPUT("LREAL")][NameVisible(false)] double IN1, [VAR_INPUT("DINT", true), NameVisible(false)] int IN2)
        {
            unsafe
            {
                EXPT = Math.Pow(IN1, IN2);
                double result = EXPT;
                if (*(ulong*)&IN1 == 0x7FF0000000000000 || *(ulong*)&IN1 == 0xFFF0000000000000 || *(ulong*)&IN1 == 0xFFF8000000000000) return false;
                if (*(ulong*)&result == 0x7FF0000000000000 || *(ulong*)&result == 0xFFF0000000000000 || *(ulong*)&result == 0xFFF8000000000000) return false;
            }
            return true;
        }
        /// <summary>
        /// The long exponent converts implicitly to double. Values above 2^53 in magnitude may be
        /// rounded before Math.Pow sees them.
        /// </summary>
        static public double __Process([VAR_INPUT("LREAL")][NameVisible(false)] double IN1, [VAR_INPUT("LINT", true), NameVisible(false)] long IN2) => Math.Pow(IN1, IN2);
        static public bool __Process_ENO(out double EXPT, [VAR_INPUT("LREAL")][NameVisible(false)] double IN1, [VAR_INPUT("LINT", true), NameVisible(false)] long IN2)
        {
            unsafe
            {
                EXPT = Math.Pow(IN1, IN2);
                double result = EXPT;
                if (*(ulong*)&IN1 == 0x7FF0000000000000 || *(ulong*)&IN1 == 0xFFF0000000000000 || *(ulong*)&IN1 == 0xFFF8000000000000) return false;
                if (*(ulong*)&result == 0x7FF0000000000000 || *(ulong*)&result == 0xFFF0000000000000 || *(ulong*)&result == 0xFFF8000000000000) return false;
            }
            return true;
        }
        static public double __Process([VAR_INPUT("LREAL")][NameVisible(false)] double IN1, [VAR_INPUT("SINT", true), NameVisible(false)] sbyte IN2) => Math.Pow(IN1, IN2);
        static public bool __Process_ENO(out double EXPT, [VAR_INPUT("LREAL")][NameVisible(false)] double IN1, [VAR_INPUT("SINT", true), NameVisible(false)] sbyte IN2)
        {
            unsafe
            {
                // The sbyte range −128..127 still allows overflow or infinity. For example,
                // Math.Pow(0.0, -3) = +∞.
                EXPT = Math.Pow(IN1, IN2);
                double result = EXPT;
                if (*(ulong*)&IN1 == 0x7FF0000000000000 || *(ulong*)&IN1 == 0xFFF0000000000000 || *(ulong*)&IN1 == 0xFFF8000000000000) return false;
                if (*(ulong*)&result == 0x7FF0000000000000 || *(ulong*)&result == 0xFFF0000000000000 || *(ulong*)&result == 0xFFF8000000000000) return false;
            }
            return true;
        }
        /// <summary>
        /// The float exponent widens to double exactly, so the overload computes the same power a
        /// double exponent of equal value would.
        /// </summary>
        static public double __Process([VAR_INPUT("LREAL")][NameVisible(false)] double IN1, [VAR_INPUT("REAL", true), NameVisible(false)] float IN2) => Math.Pow(IN1, IN2);
        static public bool __Process_ENO(out double EXPT, [VAR_INPUT("LREAL")][NameVisible(false)] double IN1, [VAR_INPUT("REAL", true), NameVisible(false)] float IN2)
        {
            unsafe
            {
                EXPT = Math.Pow(IN1, IN2);
                double result = EXPT;
                if (*(ulong*)&IN1 == 0x7FF0000000000000 || *(ulong*)&IN1 == 0xFFF0000000000000 || *(ulong*)&IN1 == 0xFFF8000000000000) return false;
                // The float exponent is tested with the 32-bit masks, because its bits must be
                // read as a uint, not a ulong.
                if ((*(uint*)&IN2 & 0x7FFFFFFF) == 0x7F800000 || *(uint*)&IN2 == 0xFFC00000) return false;
                if (*(ulong*)&result == 0x7FF0000000000000 || *(ulong*)&result == 0xFFF0000000000000 || *(ulong*)&result == 0xFFF8000000000000) return false;
            }
            return true;
        }
        /// <summary>
        /// This ushort pair follows the same rules as the other unsigned integer exponents: only
        /// IN1 and the result are validated.
        /// </summary>
        static public double __Process([VAR_INPUT("LREAL")][NameVisible(false)] double IN1, [VAR_INPUT("UINT", true), NameVisible(false)] ushort IN2) => Math.Pow(IN1, IN2);
        static public bool __Process_ENO(out double EXPT, [VAR_INPUT("LREAL")][NameVisible(false)] double IN1, [VAR_INPUT("UINT", true), NameVisible(false)] ushort IN2)
        {
            unsafe
            {
                EXPT = Math.Pow(IN1, IN2);
                double result = EXPT;
                if (*(ulong*)&IN1 == 0x7FF0000000000000 || *(ulong*)&IN1 == 0xFFF0000000000000 || *(ulong*)&IN1 == 0xFFF8000000000000) return false;
                if (*(ulong*)&result == 0x7FF0000000000000 || *(ulong*)&result == 0xFFF0000000000000 || *(ulong*)&result == 0xFFF8000000000000) return false;
            }
            return true;
        }
        /// <summary>
        /// Exponents of 0..4294967295 widen to double exactly, so any overflow comes from the
        /// magnitude of IN1 alone.
        /// </summary>
        static public double __Process([VAR_INPUT("LREAL")][NameVisible(false)] double IN1, [VAR_INPUT("UDINT", true), NameVisible(false)] uint IN2) => Math.Pow(IN1, IN2);
        static public bool __Process_ENO(out double EXPT, [VAR_INPUT("LREAL")][NameVisible(false)] double IN1, [VAR_INPUT("UDINT", true), NameVisible(false)] uint IN2)
        {
            unsafe
            {
                EXPT = Math.Pow(IN1, IN2);
                double result = EXPT;
                if (*(ulong*)&IN1 == 0x7FF0000000000000 || *(ulong*)&IN1 == 0xFFF0000000000000 || *(ulong*)&IN1 == 0xFFF8000000000000) return false;
                if (*(ulong*)&result == 0x7FF0000000000000 || *(ulong*)&result == 0xFFF0000000000000 || *(ulong*)&result == 0xFFF8000000000000) return false;
            }
            return true;
        }

        /// <summary>
        /// The power is computed in double and then narrowed. A result that is finite in double can
        /// therefore become infinite in float, for example 10f^40 = 1e40, which exceeds float's
        /// maximum of about 3.4e38.
        /// </summary>
        static public float __Process([VAR_INPUT("REAL")][NameVisible(false)] float IN1, [VAR_INPUT("USINT", true), NameVisible(false)] byte IN2) => (float)Math.Pow(IN1, IN2);
        static public bool __Process_ENO(out float EXPT, [VAR_INPUT("REAL")][NameVisible(false)] float IN1, [VAR_INPUT("USINT", true), NameVisible(false)] byte IN2)
        {
            unsafe
            {
                // The narrowing cast happens before the checks, so overflow caused by the cast
                // itself is detected. In the 10f^40 case EXPT is +∞ and the method returns false.
                EXPT = (float)Math.Pow(IN1, IN2);
                float result = EXPT;
                if ((*(uint*)&IN1 & 0x7FFFFFFF) == 0x7F800000 || *(uint*)&IN1 == 0xFFC00000) return false;
                // The test runs on the narrowed float result using the 32-bit masks, not on the
                // intermediate double.
                if ((*(uint*)&result & 0x7FFFFFFF) == 0x7F800000 || *(uint*)&result == 0xFFC00000) return false;
            }
            return true;
        }
        static public float __Process([VAR_INPUT("REAL")][NameVisible(false)] float IN1, [VAR_INPUT("LREAL", true), NameVisible(false)] double IN2) => (float)Math.Pow(IN1, IN2);
        static public bool __Process_ENO(out float EXPT, [VAR_INPUT("REAL")][NameVisible(false)] float IN1, [VAR_INPUT("LREAL", true), NameVisible(false)] double IN2)
        {
            unsafe
            {
                EXPT = (float)Math.Pow(IN1, IN2);
                float result = EXPT;
                if ((*(uint*)&IN1 & 0x7FFFFFFF) == 0x7F800000 || *(uint*)&IN1 == 0xFFC00000) return false;
                // A REAL base with an LREAL exponent mixes widths, so the exponent is tested with
                // the 64-bit patterns while IN1 and the result use the 32-bit ones.
                if (*(ulong*)&IN2 == 0x7FF0000000000000 || *(ulong*)&IN2 == 0xFFF0000000000000 || *(ulong*)&IN2 == 0xFFF8000000000000) return false;
                if ((*(uint*)&result & 0x7FFFFFFF) == 0x7F800000 || *(uint*)&result == 0xFFC00000) return false;
            }
            return true;
        }
        static public float __Process([VAR_INPUT("REAL")][NameVisible(false)] float IN1, [VAR_INPUT("INT", true), NameVisible(false)] short IN2) => (float)Math.Pow(IN1, IN2);
        static public bool __Process_ENO(out float EXPT, [VAR_INPUT("REAL")][NameVisible(false)] float IN1, [VAR_INPUT("INT", true), NameVisible(false)] short IN2)
        {
            unsafe
            {
                // Narrowing can also underflow without failing. Math.Pow(2f, -160) ≈ 6.8e-49
                // rounds to 0 as a float, which passes every check, so the status stays true.
                EXPT = (float)Math.Pow(IN1, IN2);
                float result = EXPT;
                if ((*(uint*)&IN1 & 0x7FFFFFFF) == 0x7F800000 || *(uint*)&IN1 == 0xFFC00000) return false;
                if ((*(uint*)&result & 0x7FFFFFFF) == 0x7F800000 || *(uint*)&result == 0xFFC00000) return false;
            }
            return true;
        }
        static public float __Process([VAR_INPUT("REAL")][NameVisible(false)] float IN1, [VAR_INPUT("DINT", true), NameVisible(false)] int IN2) => (float)Math.Pow(IN1, IN2);
        static public bool __Process_ENO(out float EXPT, [VAR_INPUT("REAL")][NameVisible(false)] float IN1, [VAR_INPUT("DINT", true), NameVisible(false)] int IN2)
        {
            unsafe
            {
                // Same order as the other float pairs: compute in double, narrow, store in EXPT,
                // then validate the base and the narrowed result.
                EXPT = (float)Math.Pow(IN1, IN2);
                float result = EXPT;
                if ((*(uint*)&IN1 & 0x7FFFFFFF) == 0x7F800000 || *(uint*)&IN1 == 0xFFC00000) return false;
                if ((*(uint*)&result & 0x7FFFFFFF) == 0x7F800000 || *(uint*)&result == 0xFFC00000) return false;
            }
            return true;
        }
        static public float __Process([VAR_INPUT("REAL")][NameVisible(false)] float IN1, [VAR_INPUT("LINT", true), NameVisible(false)] long IN2) => (float)Math.Pow(IN1, IN2);
        static public bool __Process_ENO(out float EXPT, [VAR_INPUT("REAL")][NameVisible(false)] float IN1, [VAR_INPUT("LINT", true), NameVisible(false)] long IN2)
        {
            unsafe
            {
                // The long exponent may be rounded on conversion to double, and the double result
                // is then narrowed again to float.
                EXPT = (float)Math.Pow(IN1, IN2);
                float result = EXPT;
                if ((*(uint*)&IN1 & 0x7FFFFFFF) == 0x7F800000 || *(uint*)&IN1 == 0xFFC00000) return false;
                if ((*(uint*)&result & 0x7FFFFFFF) == 0x7F800000 || *(uint*)&result == 0xFFC00000) return false;
            }
            return true;
        }
        static public float __Process([VAR_INPUT("REAL")][NameVisible(false)] float IN1, [VAR_INPUT("SINT", true), NameVisible(false)] sbyte IN2) => (float)Math.Pow(IN1, IN2);
        static public bool __Process_ENO(out float EXPT, [VAR_INPUT("REAL")][NameVisible(false)] float IN1, [VAR_INPUT("SINT", true), NameVisible(false)] sbyte IN2)
        {
            unsafe
            {
                // With IN1 = 0 and a negative sbyte exponent such as -1, the result is +∞ and the
                // method returns false.
                EXPT = (float)Math.Pow(IN1, IN2);
                float result = EXPT;
                if ((*(uint*)&IN1 & 0x7FFFFFFF) == 0x7F800000 || *(uint*)&IN1 == 0xFFC00000) return false;
                if ((*(uint*)&result & 0x7FFFFFFF) == 0x7F800000 || *(uint*)&result == 0xFFC00000) return false;
            }
            return true;
        }
        static public float __Process([VAR_INPUT("REAL")][NameVisible(false)] float IN1, [VAR_INPUT("REAL", true), NameVisible(false)] float IN2) => (float)Math.Pow(IN1, IN2);
        static public bool __Process_ENO(out float EXPT, [VAR_INPUT("REAL")][NameVisible(false)] float IN1, [VAR_INPUT("REAL", true), NameVisible(false)] float IN2)
        {
            unsafe
            {
                EXPT = (float)Math.Pow(IN1, IN2);
                float result = EXPT;
                if ((*(uint*)&IN1 & 0x7FFFFFFF) == 0x7F800000 || *(uint*)&IN1 == 0xFFC00000) return false;
                // This is the only float-base pair with a float exponent, so it is the only one
                // that checks IN2 with the 32-bit masks.
                if ((*(uint*)&IN2 & 0x7FFFFFFF) == 0x7F800000 || *(uint*)&IN2 == 0xFFC00000) return false;
                if ((*(uint*)&result & 0x7FFFFFFF) == 0x7F800000 || *(uint*)&result == 0xFFC00000) return false;
            }
            return true;
        }
        static public float __Process([VAR_INPUT("REAL")][NameVisible(false)] float IN1, [VAR_INPUT("UINT", true), NameVisible(false)] ushort IN2) => (float)Math.Pow(IN1, IN2);
        static public bool __Process_ENO(out float EXPT, [VAR_INPUT("REAL")][NameVisible(false)] float IN1, [VAR_INPUT("UINT", true), NameVisible(false)] ushort IN2)
        {
            unsafe
            {
                // This ushort overload follows the same compute, narrow, store and validate order
                // as the other float pairs.
                EXPT = (float)Math.Pow(IN1, IN2);
                float result = EXPT;
                if ((*(uint*)&IN1 & 0x7FFFFFFF) == 0x7F800000 || *(uint*)&IN1 == 0xFFC00000) return false;
                if ((*(uint*)&result & 0x7FFFFFFF) == 0x7F800000 || *(uint*)&result == 0xFFC00000) return false;
            }
            return true;
        }
        static public float __Process([VAR_INPUT("REAL")][NameVisible(false)] float IN1, [VAR_INPUT("UDINT", true), NameVisible(false)] uint IN2) => (float)Math.Pow(IN1, IN2);
        static public bool __Process_ENO(out float EXPT, [VAR_INPUT("REAL")][NameVisible(false)] float IN1, [VAR_INPUT("UDINT", true), NameVisible(false)] uint IN2)
        {
            unsafe
            {
                EXPT = (float)Math.Pow(IN1, IN2);
                float result = EXPT;
                // Each float-base pair ends this way: a non-finite base or narrowed result gives
                // false, and every other case falls through to true.
                if ((*(uint*)&IN1 & 0x7FFFFFFF) == 0x7F800000 || *(uint*)&IN1 == 0xFFC00000) return false;
                if ((*(uint*)&result & 0x7FFFFFFF) == 0x7F800000 || *(uint*)&result == 0xFFC00000) return false;
            }
            return true;
        }
        static public void __Process(ref Any EXPT, [VAR_INPUT("ANY_REAL", true), NameVisible(false)] ref Any IN1, [VAR_INPUT("ANY_NUM", true), NameVisible(false)] ref Any IN2)
        {
        }
    }
}
