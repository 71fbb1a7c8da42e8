using Pilot.Iec61131;
namespace PILOT_61131
{
    [System.Obsolete("Please use SHR instead.")]
    [FUNCTION("DWORD", IsInline = true)]
    public static class SHR_DWORD
    {
        /// <summary>
        /// Returns 0 for every IN and N, ignoring both inputs.
        /// </summary>
        public static uint __Process([VAR_INPUT("DWORD")] uint IN, [VAR_INPUT("INT")] short N)
        {
            return 0;
        }
    }
}
