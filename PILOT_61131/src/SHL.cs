/*
 * Declares a generic SHL over ANY_BIT with an ANY_INT count, marked inline. Its body only returns.
 */
using Pilot.Iec61131;
namespace PILOT_61131
{
    [FUNCTION("ANY_BIT", IsInline = true)]
    public static class SHL
    {
        public static void __Process(ref Any SHL, [VAR_INPUT("ANY_BIT", true)] ref Any IN, [VAR_INPUT("ANY_INT", true)] ref Any N)
        {
            return;
        }
    }
}
