using Pilot.Iec61131;
namespace PILOT_61131
{
    [System.Obsolete("Please use SHL instead.")]
    [FUNCTION("LWORD", IsInline = true)]
    public static class SHL_LWORD
    {
        /// <summary>
        /// Returns 0 for every IN and N, ignoring both inputs.
        /// </summary>
        public static ulong __Process([VAR_INPUT("LWORD")] ulong IN, [VAR_INPUT("INT")] short N)
        {
            return 0;
        }
    }
}
