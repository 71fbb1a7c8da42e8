using Pilot.Iec61131;
namespace PILOT_61131
{
    [System.Obsolete("Please use SHR instead.")]
    [FUNCTION("WORD", IsInline = true)]
    public static class SHR_WORD
    {
        /// <summary>
        /// IN shifted right by N bits, filled with zeros; N of 16 or more gives 0.
        /// </summary>
        public static ushort __Process([VAR_INPUT("WORD")] ushort IN, [VAR_INPUT("INT")] short N)
        {
            return N >= 16 ? (ushort)0 : (ushort)(IN >> N);
        }
    }
}
