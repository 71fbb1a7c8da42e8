using Pilot.Iec61131;
namespace PILOT_61131
{
    [System.Obsolete("Please use ROL instead.")]
    [FUNCTION("WORD")]
    public class ROL_WORD
    {
        /// <summary>
        /// Returns 0 for a negative N.
        /// </summary>
        public static ushort __Process([VAR_INPUT("WORD")] ushort IN, [VAR_INPUT("INT")] short N)
        {
            if (N < 0)
            {
                return 0;
            }
            // Rotating by N is rotating by N modulo the width.
            N = (short)(N % 16);
            // IN is widened to int, and the cast keeps only the low 16 bits of the rotated value.
            return (ushort)(IN << N | IN >> 16 - N);
        }
    }
}
