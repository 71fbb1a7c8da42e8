using Pilot.Iec61131;
namespace PILOT_61131
{
    [System.Obsolete("Please use SHL instead.")]
    [FUNCTION("LWORD", IsInline = true)]
    public static class SHL_LWORD
    {
        /// <summary>
        /// IN shifted left by N bits, filled with zeros; N of 64 or more gives 0.
        /// </summary>
        public static ulong __Process([VAR_INPUT("LWORD")] ulong IN, [VAR_INPUT("INT")] short N)
        {
            return N >= 64 ? (ulong)0 : (ulong)(IN << N);
        }
    }
}
