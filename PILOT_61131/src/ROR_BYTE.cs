using Pilot.Iec61131;
namespace PILOT_61131
{
    [FUNCTION("BYTE")]
    [System.Obsolete("Please use ROR instead.")]
    public class ROR_BYTE
    {
        /// <summary>
        /// Returns 0 for a negative N.
        /// </summary>
        public static byte __Process([VAR_INPUT("BYTE")] byte IN, [VAR_INPUT("INT")] short N)
        {
            if (N < 0)
            {
                return 0;
            }
            // Rotating by N is rotating by N modulo the width.
            N = (short)(N % 8);
            // The cast drops the bits shifted above bit 7. For example, 00000011 with N=1 gives
            // 10000001.
            return (byte)(IN >> N | IN << 8 - N);
        }
    }
}
