using Pilot.Iec61131;
namespace PILOT_61131
{
    [FUNCTION("DWORD")]
    [System.Obsolete("Please use ROR instead.")]
    public class ROR_DWORD
    {
        /// <summary>
        /// Returns 0 for a negative N.
        /// </summary>
        public static uint __Process([VAR_INPUT("DWORD")] uint IN, [VAR_INPUT("INT")] short N)
        {
            if (N < 0)
            {
                return 0;
            }
            // Rotating by N is rotating by N modulo the width.
            N = (short)(N % 32);
            // C# masks a uint shift count to 5 bits, so with N=0 both halves equal IN.
            return IN >> N | IN << 32 - N;
        }
    }
}
