/*
 * Implements a two-input equality test that yields a boolean for each elementary value type, with
 * one overload pair per type chosen by the parameter types. The plain __Process overloads return
 * the comparison directly. Each __Process_ENO overload writes the same comparison to OUT and uses
 * its bool return as a separate status. For BOOL and the integer types that status is always true.
 * The LREAL and REAL variants return false when either input has one of the infinity or NaN bit
 * patterns they test for.
 */
using Pilot.Iec61131;

namespace PILOT_61131
{
    [Extensible(true)]

    [FUNCTION("BOOL", IsInline = true)]
    static public class EQ
    {
        static public bool __Process([VAR_INPUT("ANY_ELEMENTARY", true), NameVisible(false)] ref Any IN1, [VAR_INPUT("ANY_ELEMENTARY", true)][NameVisible(false)] ref Any IN2) => false;

        static public bool __Process([VAR_INPUT("BOOL", true)][NameVisible(false)] bool IN1, [VAR_INPUT("BOOl", true), NameVisible(false)] bool IN2) => IN1 == IN2;
        /// <summary>
        /// The status return is true unconditionally here because every bit pattern of a bool or
        /// integer is a valid input, so there is no failure case to report.
        /// </summary>
        static public bool __Process_ENO(out bool OUT, [VAR_INPUT("BOOL", true)][NameVisible(false)] bool IN1, [VAR_INPUT("BOOL", true), NameVisible(false)] bool IN2) { OUT = IN1 == IN2; return true; }

        static public bool __Process([VAR_INPUT("USINT", true)][NameVisible(false)] byte IN1, [VAR_INPUT("USINT", true), NameVisible(false)] byte IN2) => IN1 == IN2;
        static public bool __Process_ENO(out bool OUT, [VAR_INPUT("USINT", true)][NameVisible(false)] byte IN1, [VAR_INPUT("USINT", true), NameVisible(false)] byte IN2) { OUT = IN1 == IN2; return true; }

        static public bool __Process([VAR_INPUT("LREAL", true)][NameVisible(false)] double IN1, [VAR_INPUT("LREAL", true), NameVisible(false)] double IN2) => IN1 == IN2;
        /// <summary>
        /// Unlike the integer pairs, this overload can report failure: it returns false when either
        /// operand is an infinity or the specific NaN pattern tested below, and true otherwise.
        /// </summary>
        static public bool __Process_ENO(out bool OUT, [VAR_INPUT("LREAL", true)][NameVisible(false)] double IN1, [VAR_INPUT("LREAL", true), NameVisible(false)] double IN2)
        {
            unsafe
            {
                // OUT is assigned before the checks so it always holds the comparison, even when
                // the method returns false. With IN1 = IN2 = +∞, OUT is true but the return is
                // false. With a NaN operand, OUT is false because NaN never compares equal, not
                // even to itself.
                OUT = IN1 == IN2;
                // The pointer cast reads the raw 64-bit IEEE 754 pattern without conversion. The
                // constants are +infinity, -infinity and the quiet NaN with the sign bit set, and
                // each is matched exactly. Taking the address of a by-value parameter needs no
                // fixed statement because it lives on the stack.
                if (*(ulong*)&IN1 == 0x7FF0000000000000 || *(ulong*)&IN1 == 0xFFF0000000000000 || *(ulong*)&IN1 == 0xFFF8000000000000) return false;
                // The same test is applied to the second operand, so a non-finite value on either
                // side makes the method return false.
                if (*(ulong*)&IN2 == 0x7FF0000000000000 || *(ulong*)&IN2 == 0xFFF0000000000000 || *(ulong*)&IN2 == 0xFFF8000000000000) return false;
            }
            return true;
        }

        static public bool __Process([VAR_INPUT("INT", true)][NameVisible(false)] short IN1, [VAR_INPUT("INT", true), NameVisible(false)] short IN2) => IN1 == IN2;
        static public bool __Process_ENO(out bool OUT, [VAR_INPUT("INT", true)][NameVisible(false)] short IN1, [VAR_INPUT("INT", true), NameVisible(false)] short IN2) { OUT = IN1 == IN2; return true; }

        static public bool __Process([VAR_INPUT("DINT", true)][NameVisible(false)] int IN1, [VAR_INPUT("DINT", true), NameVisible(false)] int IN2) => IN1 == IN2;
        static public bool __Process_ENO(out bool OUT, [VAR_INPUT("DINT", true)][NameVisible(false)] int IN1, [VAR_INPUT("DINT", true), NameVisible(false)] int IN2) { OUT = IN1 == IN2; return true; }

        static public bool __Process([VAR_INPUT("LINT", true)][NameVisible(false)] long IN1, [VAR_INPUT("LINT", true), NameVisible(false)] long IN2) => IN1 == IN2;
        static public bool __Process_ENO(out bool OUT, [VAR_INPUT("LINT", true)][NameVisible(false)] long IN1, [VAR_INPUT("LINT", true), NameVisible(false)] long IN2) { OUT = IN1 == IN2; return true; }

        static public bool __Process([VAR_INPUT("SINT", true)][NameVisible(false)] sbyte IN1, [VAR_INPUT("SINT", true), NameVisible(false)] sbyte IN2) => IN1 == IN2;
        static public bool __Process_ENO(out bool OUT, [VAR_INPUT("SINT", true)][NameVisible(false)] sbyte IN1, [VAR_INPUT("SINT", true), NameVisible(false)] sbyte IN2) { OUT = IN1 == IN2; return true; }

        static public bool __Process([VAR_INPUT("REAL", true)][NameVisible(false)] float IN1, [VAR_INPUT("REAL", true), NameVisible(false)] float IN2) => IN1 == IN2;
        static public bool __Process_ENO(out bool OUT, [VAR_INPUT("REAL", true)][NameVisible(false)] float IN1, [VAR_INPUT("REAL", true), NameVisible(false)] float IN2)
        {
            unsafe
            {
                // As in the LREAL overload, the comparison is stored before validation, so callers
                // get a value in OUT even on a false return.
                OUT = IN1 == IN2;
                // Masking with 0x7FFFFFFF clears the sign bit, so one comparison against
                // 0x7F800000 matches both +∞ (0x7F800000) and -∞ (0xFF800000). 0xFFC00000, the
                // negative quiet NaN, is compared unmasked.
                if ((*(uint*)&IN1 & 0x7FFFFFFF) == 0x7F800000 || *(uint*)&IN1 == 0xFFC00000) return false;
                if ((*(uint*)&IN2 & 0x7FFFFFFF) == 0x7F800000 || *(uint*)&IN2 == 0xFFC00000) return false;
            }
            return true;
        }

        static public bool __Process([VAR_INPUT("UINT", true)][NameVisible(false)] ushort IN1, [VAR_INPUT("UINT", true), NameVisible(false)] ushort IN2) => IN1 == IN2;
        static public bool __Process_ENO(out bool OUT, [VAR_INPUT("UINT", true)][NameVisible(false)] ushort IN1, [VAR_INPUT("UINT", true), NameVisible(false)] ushort IN2) { OUT = IN1 == IN2; return true; }

        static public bool __Process([VAR_INPUT("UDINT", true)][NameVisible(false)] uint IN1, [VAR_INPUT("UDINT", true), NameVisible(false)] uint IN2) => IN1 == IN2;
        static public bool __Process_ENO(out bool OUT, [VAR_INPUT("UDINT", true)][NameVisible(false)] uint IN1, [VAR_INPUT("UDINT", true), NameVisible(false)] uint IN2) { OUT = IN1 == IN2; return true; }
    }
}
