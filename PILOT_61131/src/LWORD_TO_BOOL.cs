/*
 * Maps an LWORD to BOOL as true when any bit is set and false for zero. The ENO variant always
 * reports success.
 */
using Pilot.Iec61131;

namespace PILOT_61131
{
    [FUNCTION("BOOL", IsInline = true)]
    public static class LWORD_TO_BOOL
    {
        public static bool __Process([VAR_INPUT("LWORD"), NameVisible(false)] ulong IN)
        {
            return IN != 0;
        }

        public static bool __Process_ENO(out bool OUT, [VAR_INPUT("LWORD"), NameVisible(false)] ulong IN)
        {
            OUT = IN != 0;

            return true;
        }
    }
}
