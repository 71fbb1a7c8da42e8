using Pilot.Iec61131;
namespace PILOT_61131
{
    [System.Obsolete("Please use SHL instead.")]
    [FUNCTION("BYTE", IsInline = true)]
    public static class SHL_BYTE
    {
        /// <summary>
        /// IN shifted left by N bits, filled with zeros; N of 8 or more gives 0.
        /// </summary>
        public static byte __Process([VAR_INPUT("BYTE")] byte IN, [VAR_INPUT("INT")] short N)
        {
            return N >= 8 ? (byte)0 : (byte)(IN << N);
        }
    }
}
