using Pilot.Iec61131;
namespace PILOT_61131
{
    [System.Obsolete("Please use ROL instead.")]
    [FUNCTION("BYTE")]
    public class ROL_BYTE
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
            // IN is widened to int, and the cast drops bits above bit 7. For example, 10000001
            // with N=1 gives 00000011.
            return (byte)(IN << N | IN >> 8 - N);
        }
    }
}
