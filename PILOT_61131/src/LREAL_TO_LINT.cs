/*
 * Rounds an LREAL half away from zero into a LINT, so -0.5 becomes -1. The ENO variant passes only
 * when IN is strictly between -1125899906842624 and 1125899906842624.
 */
using Pilot.Iec61131;


namespace PILOT_61131
{
    [FUNCTION("LINT", IsInline = true)]
    public static class LREAL_TO_LINT
    {
        public static long __Process([VAR_INPUT("LREAL"), NameVisible(false)] double IN)
        {
            return (long)((IN > 0) ? IN + 0.5d : IN - 0.5d);
        }

        public static bool __Process_ENO(out long OUT, [VAR_INPUT("LREAL"), NameVisible(false)] double IN)
        {
            OUT = (IN > 0) ? (long)(IN + 0.5) : (long)(IN - 0.5);

            return IN > -1125899906842624.0d && IN < 1125899906842624.0d;
        }
    }
}
