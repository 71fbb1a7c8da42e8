using Pilot.Iec61131;
namespace PILOT_61131
{
    [System.Obsolete("Please use SHL instead.")]
    [FUNCTION("DWORD", IsInline = true)]
    public static class SHL_DWORD
    {
        /// <summary>
        /// IN shifted left by N bits, filled with zeros; N of 32 or more gives 0.
        /// </summary>
        public static uint __Process([VAR_INPUT("DWORD")] uint IN, [VAR_INPUT("INT")] short N)
        {
            return N >= 32 ? (uint)0 : (uint)(IN << N);
        }
    }
}
