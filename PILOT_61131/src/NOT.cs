using Pilot.Iec61131;

namespace PILOT_61131
{
    // NOT
    // The following lines define the IEC functions in IEC syntax as an <see cref="IecFunction"/> attribute
    //FUNCTION NOT : ANY_BIT
    //VAR_INPUT
    //    IN1: ANY_BIT;
    //END_VAR
    // Documentation
    // Implementation
    [FUNCTION("ANY_BIT", IsInline = true)]
    public static class NOT
    {
        /// <summary>
        /// Generic ANY_BIT entry point. It has an empty body and does not write to NOT.
        /// </summary>
        public static void __Process(ref Any NOT,
            [VAR_INPUT("ANY_BIT", true), NameVisible(false)] ref Any IN1)
        {
        }
    }
}
