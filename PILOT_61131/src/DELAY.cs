using Pilot.Iec61131;
namespace PILOT_61131
{
    /// <summary>
    /// Delays XIN by N calls using a 128-entry ring buffer.
    /// </summary>
    [FUNCTION_BLOCK()]
    public class DELAY
    {
        [VAR_INPUT("BOOL")]
        public bool RUN = false;
        [VAR_INPUT("REAL")]
        public float XIN = 0.0f;
        [VAR_INPUT("INT")]
        public short N = 0;
        [VAR_OUTPUT("REAL")]
        public float XOUT = 0.0f;
        DELAY_ARRAY_0_127 _X;
        short _I = 0;
        short _IXIN = 0;
        short _IXOUT = 0;
        public void __Init()
        {
            XOUT = XIN;
            // The write index starts N slots ahead of the read index, so each value read back was
            // written N calls earlier.
            // N is held to 0..127, the delays that the 128-slot ring can give.
            _IXIN = LIMIT_INT.__Process(0, N, 127);
            _IXOUT = 0;
            _I = 0;
            // Fill slots 0 to N with XIN so the first N outputs equal the current input.
            while (_I <= _IXIN)
            {
                unsafe
                {
                    fixed (float* __pinned__ptr_1 = &_X.ITEM0) { __pinned__ptr_1[_I] = XIN; }
                }
                _I++;
            }
            return;
        }
        public void __Process()
        {
            if (RUN == true)
            {
                // Both indices advance together and wrap at 128, which keeps their gap at N.
                _IXIN = MOD.__Process((short)(_IXIN + 1), (short)128);
                unsafe
                {
                    fixed (float* __pinned__ptr_1 = &_X.ITEM0) { __pinned__ptr_1[_IXIN] = XIN; }
                }
                _IXOUT = MOD.__Process((short)(_IXOUT + 1), (short)128);
                unsafe
                {
                    fixed (float* __pinned__ptr_1 = &_X.ITEM0) { XOUT = __pinned__ptr_1[_IXOUT]; }
                }
                return;
            }
            // While stopped, the output passes XIN through and the ring is re-primed, the same as
            // in __Init.
            XOUT = XIN;
            _IXIN = LIMIT_INT.__Process(0, N, 127);
            _IXOUT = 0;
            _I = 0;
            while (_I <= _IXIN)
            {
                unsafe
                {
                    fixed (float* __pinned__ptr_1 = &_X.ITEM0) { __pinned__ptr_1[_I] = XIN; }
                }
                _I++;
            }
            return;
        }
    }
}
