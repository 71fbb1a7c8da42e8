using Pilot.Iec61131;
namespace PILOT_61131
{
    [System.Obsolete("Please use SHL instead.")]
    [FUNCTION("BYTE", IsInline = true)]
    public static class SHL_BYTE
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
