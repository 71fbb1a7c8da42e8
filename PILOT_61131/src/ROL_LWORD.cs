using Pilot.Iec61131;
namespace PILOT_61131
{
    [System.Obsolete("Please use ROL instead.")]
    [FUNCTION("LWORD")]
    public class ROL_LWORD
    {
        /// <summary>
        /// Returns 0 for a negative N.
        /// </summary>
        public static ulong __Process([VAR_INPUT("LWORD")] ulong IN, [VAR_INPUT("INT")] short N)
        {
            if (N < 0)
            {
                return 0;
            }
            // Rotating by N is rotating by N modulo the width.
            N = (short)(N % 64);
            // C# masks a ulong shift count to 6 bits, so with N=0 both halves equal IN.
            return IN << N | IN >> 64 - N;
        }
    }
}
