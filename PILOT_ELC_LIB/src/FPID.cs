/*
 * Runs a PID controller once per call on the error between a setpoint and X, using setpoint SPR
 * when REMOTE is true and SPL otherwise. The interlock value INTLCKV overrides everything, then
 * the manual value Yman when AUTO is false. In automatic mode the block adds an increment to its
 * previous Yout, or computes a positional PD output when the integral gain D1 is zero. The result
 * is clamped to LOW and HIGH and kept in Yout for the next call.
 */
using Pilot.Iec61131;

namespace PILOT_ELC_LIB
{
    #region FPID
    [FUNCTION_BLOCK]
    public class FPID
    {
        [VAR_INPUT("BOOL")]
        public bool REMOTE;
        [VAR_INPUT("BOOL")]
        public bool AUTO;
        [VAR_INPUT("BOOL")]
        public bool DIRECTN;
        [VAR_INPUT("BOOL")]
        public bool INTLCK;
        [VAR_INPUT("REAL")]
        public float Tscan;
        [VAR_INPUT("REAL")]
        public float Yman;
        [VAR_INPUT("REAL")]
        public float SPR;
        [VAR_INPUT("REAL")]
        public float SPL;
        [VAR_INPUT("REAL")]
        public float X;
        [VAR_INPUT("REAL")]
        public float KP;
        [VAR_INPUT("REAL")]
        public float TI;
        [VAR_INPUT("REAL")]
        public float TD;
        [VAR_INPUT("REAL")]
        public float HIGH;
        [VAR_INPUT("REAL")]
        public float LOW;
        [VAR_OUTPUT("REAL")]
        public float Yout;

        [VAR_INPUT("REAL")]
        public float INTLCKV;

        float XD;
        float XD1;
        float XD2;

        float D0;
        float D1;
        float D2;

        float O_Yout;

        public void __Init()
        {
        }
        public void __Process()
        {
            // D0, D1 and D2 are the proportional, integral and derivative gains per scan. A TI of
            // 0 is written back into the input as 1E-06, so D1 stays finite but very large.
            D0 = KP;
            if (TI == 0f)
            {
                TI = 1E-06f;
            }
            D1 = KP * Tscan / TI;

            // A Tscan of 0 is replaced only after D1 is computed. With Tscan at 0, D1 is 0 and the
            // positional branch runs.
            if (Tscan == 0f)
            {
                Tscan = 1E-06f;
            }
            D2 = KP * TD / Tscan;

            // The error history shifts on every call in all modes, so switching into automatic
            // uses recent errors rather than stale ones.
            XD2 = XD1;
            XD1 = XD;
            float diff;
            if (REMOTE)
            {
                diff = SPR;
            }
            else
            {
                diff = SPL;
            }

            diff -= X;
            XD = diff;
            float output;
            if (INTLCK)
            {
                output = INTLCKV;
            }
            else if (!AUTO)
            {
                output = Yman;
            }
            else if (D1 != 0f)
            {
                // Example with KP = 2, Tscan = 1, TI = 10, TD = 0: the gains are D0 = 2, D1 = 0.2,
                // D2 = 0. An error of 5 after 3 gives 0.2*5 + 2*2 = 5, which moves Yout from 40 to
                // 45, or to 35 when DIRECTN is true.
                output = D1 * diff;
                // diff becomes e - e1 for the proportional increment; the derivative step below
                // turns it into e - 2*e1 + e2.
                diff -= XD1;
                output += D0 * diff;
                if (D2 != 0f)
                {
                    diff -= XD1;
                    diff += XD2;
                    output += D2 * diff;
                }
                if (DIRECTN)
                {
                    output = Yout - output;
                }
                else
                {
                    output = Yout + output;
                }
            }
            else
            {
                // This branch computes the output fresh from e and e - e1 rather than adding to
                // Yout. DIRECTN flips its sign here instead of choosing the direction of an
                // increment.
                output = D0 * diff;
                if (D2 != 0f)
                {
                    diff -= XD1;
                    output += D2 * diff;
                }
                if (DIRECTN)
                {
                    output = -output;
                }
            }
            // LOW is applied before HIGH, so if LOW exceeds HIGH the output ends at HIGH.
            if (output < LOW)
            {
                output = LOW;
            }
            if (output > HIGH)
            {
                output = HIGH;
            }
            Yout = output;
            O_Yout = output;
            // In manual mode the clamped output is written back into Yman. Because Yout already
            // holds the same value, the incremental path resumes from it without a jump when AUTO
            // returns.
            if (!AUTO)
            {
                Yman = O_Yout;
            }
        }
    } 
    #endregion
}
