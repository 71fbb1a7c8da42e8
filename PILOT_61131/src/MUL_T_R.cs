using System;
using Pilot.Iec61131;

namespace PILOT_61131
{
    // MUL_T_R
    // The following lines define the IEC functions in IEC syntax as an <see cref="IecFunction"/> attribute
    //FUNCTION MUL_T_R : TIME

    //VAR_INPUT
    //    IN1 : TIME;
    //    IN2 : REAL;
    //END_VAR
    // Documentation
    // Implementation
    [FUNCTION("TIME", IsInline = true)]
    [Obsolete("Please use MUL_TIME instead.")]
    public static class MUL_T_R
    {
        /// <summary>
        /// The product is computed in float precision and then cast. Negative, NaN or too-large
        /// results have no defined uint value.
        /// </summary>
        public static uint __Process(
            [VAR_INPUT("TIME"), NameVisible(false)] uint T_IN,
            [VAR_INPUT("REAL"), NameVisible(false)] float R_IN
            ) => (uint)(T_IN * R_IN);

        public static bool __Process_ENO(
            out uint MUL_T_R,
            [VAR_INPUT("TIME"), NameVisible(false)] uint T_IN,
            [VAR_INPUT("REAL"), NameVisible(false)] float R_IN)
        {
            // The float product is widened to double after rounding. MUL_T_R is assigned before
            // validation, so it is always written.
            double MUL_T_R_temp = T_IN * R_IN;
            MUL_T_R = (uint)MUL_T_R_temp;

            if (Double.IsNaN(MUL_T_R_temp) || Single.IsNaN(R_IN))
                return false;

            if (Double.IsInfinity(MUL_T_R_temp) || Single.IsInfinity(R_IN))
                return false;

            // True only for a finite product within 0..UInt32.MaxValue. For example, 2000 * 1.5 =
            // 3000 passes.
            return (MUL_T_R_temp >= UInt32.MinValue) && (MUL_T_R_temp <= UInt32.MaxValue);
        }
    }
}
