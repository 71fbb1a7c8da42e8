/*
 * Multiplies a TIME value, carried as uint, by a number of any IEC numeric type by forwarding the
 * call to MUL_T_AN. Each typed pair passes IN1 and IN2 unchanged to the MUL_T_AN method of the
 * same name and returns its result. The ENO forms pass their out parameter straight through, so
 * MUL_T_AN assigns MUL and decides ENO. The LINT pair returns long, while every other typed form
 * returns uint. No state is kept in this class.
 */
namespace PILOT_61131
{
    using Pilot.Iec61131;

    #pragma warning disable CS0618 // the typed forms hand on to MUL_T_AN, which MUL_TIME replaces
    [FUNCTION("TIME", IsInline = true)]
    public static class MUL_TIME
    {
        /// <summary>
        /// Generic ANY_NUM entry point; it returns 0, and calls resolve to the typed overloads below.
        /// </summary>
        public static uint __Process([VAR_INPUT("TIME"), NameVisible(false)] uint IN1, [VAR_INPUT("ANY_NUM", true), NameVisible(false)] ref Any IN2) => 0;
        /// <summary>
        /// C# overload resolution picks the MUL_T_AN overload from the static types of IN1 and IN2,
        /// so changing a parameter type here can change which overload is called.
        /// </summary>
        public static uint __Process([VAR_INPUT("TIME"), NameVisible(false)] uint IN1, [VAR_INPUT("USINT", true), NameVisible(false)] byte IN2) => MUL_T_AN.__Process(IN1, IN2);
        /// <summary>
        /// out MUL is forwarded directly, so the value and ENO the caller sees are exactly those
        /// MUL_T_AN produces.
        /// </summary>
        public static bool __Process_ENO(out uint MUL, [VAR_INPUT("TIME"), NameVisible(false)] uint IN1, [VAR_INPUT("USINT", true), NameVisible(false)] byte IN2) => MUL_T_AN.__Process_ENO(out MUL, IN1, IN2);
        public static uint __Process([VAR_INPUT("TIME"), NameVisible(false)] uint IN1, [VAR_INPUT("SINT", true), NameVisible(false)] sbyte IN2) => MUL_T_AN.__Process(IN1, IN2);
        public static bool __Process_ENO(out uint MUL, [VAR_INPUT("TIME"), NameVisible(false)] uint IN1, [VAR_INPUT("SINT", true), NameVisible(false)] sbyte IN2) => MUL_T_AN.__Process_ENO(out MUL, IN1, IN2);
        public static uint __Process([VAR_INPUT("TIME"), NameVisible(false)] uint IN1, [VAR_INPUT("UINT", true), NameVisible(false)] ushort IN2) => MUL_T_AN.__Process(IN1, IN2);
        public static bool __Process_ENO(out uint MUL, [VAR_INPUT("TIME"), NameVisible(false)] uint IN1, [VAR_INPUT("UINT", true), NameVisible(false)] ushort IN2) => MUL_T_AN.__Process_ENO(out MUL, IN1, IN2);
        public static uint __Process([VAR_INPUT("TIME"), NameVisible(false)] uint IN1, [VAR_INPUT("INT", true), NameVisible(false)] short IN2) => MUL_T_AN.__Process(IN1, IN2);
        public static bool __Process_ENO(out uint MUL, [VAR_INPUT("TIME"), NameVisible(false)] uint IN1, [VAR_INPUT("INT", true), NameVisible(false)] short IN2) => MUL_T_AN.__Process_ENO(out MUL, IN1, IN2);
        public static uint __Process([VAR_INPUT("TIME"), NameVisible(false)] uint IN1, [VAR_INPUT("UDINT", true), NameVisible(false)] uint IN2) => MUL_T_AN.__Process(IN1, IN2);
        public static bool __Process_ENO(out uint MUL, [VAR_INPUT("TIME"), NameVisible(false)] uint IN1, [VAR_INPUT("UDINT", true), NameVisible(false)] uint IN2) => MUL_T_AN.__Process_ENO(out MUL, IN1, IN2);
        public static uint __Process([VAR_INPUT("TIME"), NameVisible(false)] uint IN1, [VAR_INPUT("DINT", true), NameVisible(false)] int IN2) => MUL_T_AN.__Process(IN1, IN2);
        public static bool __Process_ENO(out uint MUL, [VAR_INPUT("TIME"), NameVisible(false)] uint IN1, [VAR_INPUT("DINT", true), NameVisible(false)] int IN2) => MUL_T_AN.__Process_ENO(out MUL, IN1, IN2);
        /// <summary>
        /// Unlike the other pairs, the LINT pair returns and outputs long, so a caller expecting a
        /// TIME as uint gets a wider value from this overload.
        /// </summary>
        public static long __Process([VAR_INPUT("TIME"), NameVisible(false)] uint IN1, [VAR_INPUT("LINT", true), NameVisible(false)] long IN2) => MUL_T_AN.__Process(IN1, IN2);
        public static bool __Process_ENO(out long MUL, [VAR_INPUT("TIME"), NameVisible(false)] uint IN1, [VAR_INPUT("LINT", true), NameVisible(false)] long IN2) => MUL_T_AN.__Process_ENO(out MUL, IN1, IN2);
        /// <summary>
        /// The REAL and LREAL pairs hand floating-point multipliers to MUL_T_AN, which returns
        /// uint, so the conversion of the product back to TIME happens there.
        /// </summary>
        public static uint __Process([VAR_INPUT("TIME"), NameVisible(false)] uint IN1, [VAR_INPUT("REAL", true), NameVisible(false)] float IN2) => MUL_T_AN.__Process(IN1, IN2);
        public static bool __Process_ENO(out uint MUL, [VAR_INPUT("TIME"), NameVisible(false)] uint IN1, [VAR_INPUT("REAL", true), NameVisible(false)] float IN2) => MUL_T_AN.__Process_ENO(out MUL, IN1, IN2);
        public static uint __Process([VAR_INPUT("TIME"), NameVisible(false)] uint IN1, [VAR_INPUT("LREAL", true), NameVisible(false)] double IN2) => MUL_T_AN.__Process(IN1, IN2);
        public static bool __Process_ENO(out uint MUL, [VAR_INPUT("TIME"), NameVisible(false)] uint IN1, [VAR_INPUT("LREAL", true), NameVisible(false)] double IN2) => MUL_T_AN.__Process_ENO(out MUL, IN1, IN2);
    }
    #pragma warning restore CS0618
}
