/*
 * Steps the control blocks of PILOT_ELC_LIB by hand, one __Process call per cycle, and checks
 * their outputs against values worked out from their inputs. The event test also waits on a handle
 * it gets from PILOT_RT.
 */
using System.Threading;
using PILOT_ELC_LIB;
using PILOT_RT;
using Xunit;

namespace Pilot.Tests.Libraries
{
    public class ControlBlockTests
    {
        [Fact]
        public void PidIntegratesTheErrorOverCycles()
        {
            var pid = new PID { ENABLE = true, AUTO = true, PV = 1f, SP = 0f, KP = 2f, TR = 1f, TD = 0f, CYCLE = 100 };
            for (int i = 0; i < 10; i++)
                pid.__Process();
            // KP * (ERROR + I/TR) = 2 * (1 + 10 * 0.1)
            Assert.Equal(4f, pid.XOUT, 3);
        }

        [Fact]
        public void IntegralAddsXinPerCycleAndR1ResetsToX0()
        {
            // With XIN 2 and CYCLE 500, the expected 5 after five cycles is 1 added per cycle,
            // that is 2 × 0.5.
            var integral = new INTEGRAL { ENABLE = true, RUN = true, XIN = 2f, CYCLE = 500 };
            for (int i = 0; i < 5; i++)
                integral.__Process();
            Assert.Equal(5f, integral.XOUT, 3);
            Assert.True(integral.Q);
            // Setting R1 with X0 at 7 must load XOUT with 7 in that same cycle and drop Q.
            integral.R1 = true;
            integral.X0 = 7f;
            integral.__Process();
            Assert.Equal(7f, integral.XOUT);
            Assert.False(integral.Q);
        }

        [Fact]
        public void RampReachesX1AfterTr()
        {
            var ramp = new RAMP();
            ramp.__Init();
            ramp.X0 = 0f;
            ramp.X1 = 10f;
            // This first cycle runs with RUN false, starting from X0. After six running cycles
            // XOUT must be halfway at 5 and still BUSY, and five more must land exactly on 10.
            ramp.__Process();
            ramp.RUN = true;
            for (int i = 0; i < 6; i++)
                ramp.__Process();
            Assert.Equal(5f, ramp.XOUT, 3);
            Assert.True(ramp.BUSY);
            for (int i = 0; i < 5; i++)
                ramp.__Process();
            Assert.Equal(10f, ramp.XOUT);
            Assert.False(ramp.BUSY);
        }

        [Fact]
        public void Ufc2GivesItsSumAsReal()
        {
            Assert.Equal(-1f, UFC2.__Process(-1, 0));
        }

        [Fact]
        public void EventTaskWakesTheRuntimeEventOnARisingEdge()
        {
            // The handle is taken before the block runs. Only the cycle where CLK goes from false
            // to true may signal it, so the third cycle, with CLK held true, must leave RESULT
            // false and the handle unsignalled.
            var woken = RtResource.PILOT_GetEvent(42);
            var block = new EVENT_TASK { EVENT = 42 };
            block.__Process();
            Assert.False(woken.WaitOne(0));
            block.CLK = true;
            block.__Process();
            Assert.True(block.RESULT);
            Assert.True(woken.WaitOne(1000));
            block.__Process();
            Assert.False(block.RESULT);
            Assert.False(woken.WaitOne(0));
        }
    }
}
