/*
 * Copies a single input to the output unchanged, with one expression-bodied overload per IEC
 * elementary type from USINT to LREAL; this class has no ENO form. The generic ANY form takes both
 * output and input by ref, and its body is empty, so it changes neither.
 */
namespace PILOT_61131
{
    using Pilot.Iec61131;

    [FUNCTION("ANY", IsInline = true)]
    public static class MOVE
    {
        public static byte __Process([VAR_INPUT("USINT", true), NameVisible(false)] byte IN) => IN;
        public static double __Process([VAR_INPUT("LREAL", true), NameVisible(false)] double IN) => IN;
        public static short __Process([VAR_INPUT("INT", true), NameVisible(false)] short IN) => IN;
        public static int __Process([VAR_INPUT("DINT", true), NameVisible(false)] int IN) => IN;
        public static long __Process([VAR_INPUT("LINT", true), NameVisible(false)] long IN) => IN;
        public static sbyte __Process([VAR_INPUT("SINT", true), NameVisible(false)] sbyte IN) => IN;
        public static float __Process([VAR_INPUT("REAL", true), NameVisible(false)] float IN) => IN;
        public static ushort __Process([VAR_INPUT("UINT", true), NameVisible(false)] ushort IN) => IN;
        public static uint __Process([VAR_INPUT("UDINT", true), NameVisible(false)] uint IN) => IN;
        public static void __Process(ref Any MOVE, [VAR_INPUT("ANY", true), NameVisible(false)] ref Any IN) { }
    }
}
