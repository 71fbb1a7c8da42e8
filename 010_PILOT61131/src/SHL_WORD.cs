using Pilot.Iec61131;
namespace PILOT_61131
{
    [System.Obsolete("Please use SHL instead.")]
    [FUNCTION("WORD", IsInline = true)]
    public static class SHL_WORD
    {
        /// <summary>
        /// Returns 0 for every IN and N, ignoring both inputs.
        /// </summary>
        public static ushort __Process([VAR_INPUT("WORD")] ushort IN, [VAR_INPUT("INT")] short N)
        {
            return 0;
        }
    }
}
