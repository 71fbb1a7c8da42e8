/*
 * Checks the IEC 61131 standard functions and function blocks by calling their static __Process
 * and __Process_ENO entry points directly and comparing the results with hand-worked values. The
 * __Process_ENO forms return a bool and write the result through an out parameter, so the asserts
 * check both the flag and the value. The function block tests create an instance, call __Init
 * where needed, set inputs, and call __Process once per cycle. The timer tests depend on
 * wall-clock time through Thread.Sleep.
 */
using System.Threading;
using Pilot.Iec61131;
using PILOT_61131;
using Xunit;

#pragma warning disable CS0618 // the typed SHL_/ROL_ forms are obsolete but still called
namespace Pilot.Tests.PILOT61131
{
    public class StandardFunctionTests
    {
        [Fact]
        public void ShiftsFillWithZerosAndRotationsWrapModuloTheWidth()
        {
            // 0x81 shifted left by one is 0x102, and only the low byte 0x02 survives; a shift by
            // the full width of 8 gives 0 rather than wrapping the count.
            Assert.Equal(0x02, SHL_BYTE.__Process(0x81, 1));
            Assert.Equal(0, SHL_BYTE.__Process(0x81, 8));
            Assert.Equal(1, SHR_WORD.__Process(0x8000, 15));
            Assert.Equal(0UL, SHR_LWORD.__Process(ulong.MaxValue, 64));
            // Rotation counts wrap modulo the width. ROL by 9 on a byte acts as ROL by 1, so 0x81
            // becomes 0x03. ROR by 17 on a word acts as ROR by 1, moving bit 0 to bit 15.
            Assert.Equal(0x03, ROL_BYTE.__Process(0x81, 9));
            Assert.Equal(0x8000, ROR_WORD.__Process(1, 17));
        }

        [Fact]
        public void TimeIsMillisecondsInAUint()
        {
            // TIME values are uint milliseconds, so conversions to and from DINT keep the number
            // unchanged.
            Assert.Equal(1500u, DINT_TO_TIME.__Process(1500));
            Assert.Equal(2000, TIME_TO_DINT.__Process(2000u));
            Assert.Equal(1500u, ADD_TIME.__Process(1000u, 500u));
            Assert.Equal(600u, SUB_TIME.__Process(1000u, 400u));
            Assert.Equal(3000u, MUL_TIME.__Process(1000u, 3));
            // MUL_TIME also accepts a floating factor: 1000 times 0.5 gives 500.
            Assert.Equal(500u, MUL_TIME.__Process(1000u, 0.5));
            // The quotient comes back through the out parameter: 1000 divided by 4 gives 250.
            Assert.True(DIV_TIME.__Process_ENO(out uint quotient, 1000u, 4f));
            Assert.Equal(250u, quotient);
        }

        [Fact]
        public void EnoReportsWhetherTheResultFitsTheTargetType()
        {
            // 65535 times 65535 does not fit in a ushort, so ENO is false; 300 times 200 is 60000,
            // which does fit.
            Assert.False(MUL.__Process_ENO(out ushort product, (ushort)65535, (ushort)65535));
            Assert.True(MUL.__Process_ENO(out product, (ushort)300, (ushort)200));
            Assert.Equal(60000, product);
            // 3000000 is below 2^24, so it is exactly representable as a float and converts to
            // DINT without rounding.
            Assert.True(REAL_TO_DINT.__Process_ENO(out int dint, 3000000f));
            Assert.Equal(3000000, dint);
            // Negating an unsigned byte only fits when the value is 0, because -1 has no byte
            // representation.
            Assert.True(NEG.__Process_ENO(out byte neg, (byte)0));
            Assert.False(NEG.__Process_ENO(out neg, (byte)1));
            Assert.True(REAL_TO_LREAL.__Process_ENO(out double lreal, 1.5f));
            Assert.Equal(1.5, lreal);
            // Each hex nibble of the BCD input is one decimal digit, so 0x98765432109 decodes to
            // 98765432109.
            Assert.Equal(98765432109L, L_BCD_TO_LINT.__Process(0x98765432109UL));
            // Each of the next four conversions overflows and reports failure: 1e39 is beyond
            // float's range of about 3.4e38, 3000000000 exceeds int.MaxValue, bit 63 alone exceeds
            // long.MaxValue, and 65536 exceeds ushort.MaxValue.
            Assert.False(LREAL_TO_REAL.__Process_ENO(out float real, 1e39));
            Assert.False(LWORD_TO_DINT.__Process_ENO(out dint, 3000000000UL));
            Assert.False(LWORD_TO_LINT.__Process_ENO(out long lint, 1UL << 63));
            Assert.False(ULINT_TO_UINT.__Process_ENO(out ushort uint16, 65536UL));
        }

        [Fact]
        public void DivAndModReportOverflowWithEnoAndDivideLintAsIntegers()
        {
            // LINT division is integer division, so 10 / 3 gives 3.
            Assert.Equal(3L, DIV.__Process(10L, 3L));
            // int.MinValue / -1 would be 2147483648, one past int.MaxValue, so ENO is false.
            // Division truncates toward zero, so -7 / 2 gives -3.
            Assert.False(DIV.__Process_ENO(out int quotient, int.MinValue, -1));
            Assert.True(DIV.__Process_ENO(out quotient, -7, 2));
            Assert.Equal(-3, quotient);
            // The same overflowing operands make MOD report failure with a remainder of 0.
            // Otherwise the remainder takes the dividend's sign, so -7 mod 3 is -1.
            Assert.False(MOD.__Process_ENO(out int remainder, int.MinValue, -1));
            Assert.Equal(0, remainder);
            Assert.True(MOD.__Process_ENO(out remainder, -7, 3));
            Assert.Equal(-1, remainder);
        }

        [Fact]
        public void TruncDropsTheFractionAndNegativeBcdSetsAllBits()
        {
            // TRUNC cuts toward zero for both float and double, so -2.7 gives -2.
            Assert.Equal(2f, TRUNC.__Process(2.7f));
            Assert.Equal(-2.0, TRUNC.__Process(-2.7));
            // A negative input has no BCD form and yields all 64 bits set; 1234 encodes digit by
            // digit as 0x1234.
            Assert.Equal(ulong.MaxValue, DINT_TO_L_BCD.__Process(-5));
            Assert.Equal(0x1234UL, DINT_TO_L_BCD.__Process(1234));
        }

        [Fact]
        public unsafe void ConcatJoinsStringsAndRefusesWhatDoesNotFit()
        {
            // Each IecString80 holds an IEC string in its s field, which carries currentLength and
            // maximumLength. CONCAT__ takes these by ref and writes into result.
            var in1 = new IecString80("AB");
            var in2 = new IecString80("CD");
            var result = new IecString80("");
            CONCAT__.__Process(ref result.s, ref in1.s, ref in2.s);
            Assert.Equal(4, result.s.currentLength);
            Assert.Equal("ABCD", new string((sbyte*)result.s.GetIecString()));

            // 79 characters plus the 2 in in2 do not fit into result, so CONCAT__ reports failure
            // and result keeps its earlier length of 4.
            var full = new IecString80(new string('x', 79));
            Assert.False(CONCAT__.__Process_ENO(ref result.s, ref full.s, ref in2.s));
            Assert.Equal(4, result.s.currentLength);

            // With in2's maximumLength lowered to 3, Copy between it and result, which holds 4
            // characters, is refused with an ArgumentException.
            in2.s.maximumLength = 3;
            System.ArgumentException refused = null;
            try { IecStringEx.Copy(ref result.s, ref in2.s); }
            catch (System.ArgumentException e) { refused = e; }
            Assert.NotNull(refused);
        }

        [Fact]
        public void TonSetsQAfterThePresetTime()
        {
            // PT is 50 ms. The two quick calls come before it elapses, so Q stays false until
            // after the sleep.
            var ton = new TON { IN = true, PT = 50 };
            ton.__Process();
            ton.__Process();
            Assert.False(ton.Q);
            Thread.Sleep(100);
            ton.__Process();
            Assert.True(ton.Q);
            // ET is capped at PT once Q is set, so it reads 50 even though about 100 ms have
            // passed.
            Assert.Equal(50u, ton.ET);
        }

        [Fact]
        public void TpHoldsEtAtPtUntilInFalls()
        {
            var tp = new TP { IN = true, PT = 50 };
            tp.__Process();
            Assert.True(tp.Q);
            Thread.Sleep(100);
            // Once PT has elapsed, Q falls while IN is still true and ET stays at PT; ET only
            // returns to 0 when IN falls.
            tp.__Process();
            tp.__Process();
            Assert.False(tp.Q);
            Assert.Equal(50u, tp.ET);
            tp.IN = false;
            tp.__Process();
            Assert.Equal(0u, tp.ET);
        }

        [Fact]
        public void PidInManualGivesKpTimesX0()
        {
            var pid = new PID();
            pid.__Init();
            pid.KP = 2;
            pid.X0 = 5;
            pid.__Process();
            // With only KP and X0 set after __Init, the output is KP times X0, so 2 times 5 gives
            // 10.
            Assert.Equal(10f, pid.XOUT);
        }

        [Fact]
        public void DelayGivesTheInputOfNCallsBeforeAndAverageFollowsAStep()
        {
            // XIN is 9 at __Init, so the first three outputs are 9, and the inputs 1, 2 and 3 then
            // come out three calls late.
            var delay = new DELAY { N = 3, XIN = 9 };
            delay.__Init();
            delay.RUN = true;
            var outputs = new float[6];
            for (int i = 0; i < 6; i++)
            {
                delay.XIN = i + 1;
                delay.__Process();
                outputs[i] = delay.XOUT;
            }
            Assert.Equal(new float[] { 9, 9, 9, 1, 2, 3 }, outputs);

            delay = new DELAY { N = 200, XIN = 0 };
            delay.__Init();
            delay.RUN = true;
            delay.XIN = 1;
            int calls = 0;
            // With N of 200, the step from 0 to 1 shows after 128 calls rather than 200. The loop
            // bound of 200 ends the loop if XOUT never changes.
            for (; delay.XOUT == 0 && calls < 200; calls++)
                delay.__Process();
            Assert.Equal(128, calls); // 127 calls give the input from before them

            var average = new AVERAGE();
            average.__Init();
            average.N = 4;
            average.__Process();
            average.RUN = true;
            average.XIN = 10;
            average.__Process();
            // N is 4, so the first sample of 10 against three zeros averages 10 / 4 = 2.5. Once
            // the window holds only 10s, the output is 10.
            Assert.Equal(2.5f, average.XOUT);
            for (int i = 0; i < 6; i++)
                average.__Process();
            Assert.Equal(10f, average.XOUT);
        }
    }
}
