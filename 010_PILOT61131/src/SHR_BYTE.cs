using Pilot.Iec61131;
namespace PILOT_61131
{
    [System.Obsolete("Please use SHR instead.")]
    [FUNCTION("BYTE", IsInline = true)]
    public static class SHR_BYTE
    {
        /// <summary>
        /// Returns 0 for every IN and N, ignoring both inputs.
        /// </summary>
        public static byte __Process([VAR_INPUT("BYTE")] byte IN, [VAR_INPUT("INT")] short N)
        {
            return 0;
        }
    }
}
