namespace PILOT_61131
{
    using Pilot.Iec61131;

    [FUNCTION("TIME", IsInline = true)]
    public static class MUL_TIME
    {
        /// <summary>
        /// TIME scaling entry point; it always returns 0 here.
        /// </summary>
        public static uint __Process([VAR_INPUT("TIME"), NameVisible(false)] uint IN1, [VAR_INPUT("ANY_NUM", true), NameVisible(false)] ref Any IN2) => 0;
    }
}
