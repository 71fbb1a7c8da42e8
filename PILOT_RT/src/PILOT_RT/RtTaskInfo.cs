/*
 * Schedules each cycle of a runtime task around its Exec call: TaskCycle calls the prolog before
 * Exec and the epilog after. Event and Trigger tasks block in the prolog on their shared event,
 * Cyclic tasks sleep in the epilog for what remains of their interval, and Default tasks run back
 * to back.
 */
using System;
using System.Collections.Concurrent;
using System.Threading;

namespace PILOT_RT
{
    #region Runtime

    public partial class RtTaskInfo
    {
        #region PILOT_Timing
        public static void PILOT_TaskProlog(RtTaskInfo rtTask)
        {
            switch (rtTask.TypeKind)
            {
                case __PILOT_TASK_KIND.Default:
                    break;
                case __PILOT_TASK_KIND.Cyclic:
                    break;
                case __PILOT_TASK_KIND.Event:
                    PILOT_GetEvent(rtTask).WaitOne();
                    break;
                case __PILOT_TASK_KIND.Trigger:
                    PILOT_GetEvent(rtTask).WaitOne();
                    break;
            }
            // Taken after any wait, so the measured duration excludes time spent blocked on the
            // event.
            rtTask.WakeUpTime = RtResource.PILOT_GetTimeStamp();
        }

        public static void PILOT_TaskEpilog(RtTaskInfo rtTask)
        {
            var duration = RtResource.PILOT_GetTimeStamp() - rtTask.WakeUpTime;
            rtTask.CurrentDuration = duration;
            if (duration > rtTask.MaxDuration)
                rtTask.MaxDuration = duration;
            switch (rtTask.TypeKind)
            {
                case __PILOT_TASK_KIND.Cyclic:
                    //wait for remaining delay
                    long t;
                    // The interval is scaled to microseconds by unit, e.g. msec with Period 100
                    // and a 30,000 µs duration gives t = 70,000 and a 70 ms sleep; usec takes
                    // Period as is.
                    if (PILOT_GetTaskUnit(rtTask) == __PILOT_TASK_UNIT_KIND.sec)
                        t = PILOT_GetTaskInterval(rtTask) * 1000000 - duration;  //sec to usec
                    else if (PILOT_GetTaskUnit(rtTask) == __PILOT_TASK_UNIT_KIND.msec)
                        t = PILOT_GetTaskInterval(rtTask) * 1000 - duration;     //ms to usec
                    else
                        t = PILOT_GetTaskInterval(rtTask) - duration;
                    // An overrun leaves t at or below zero, so the next cycle starts at once; the
                    // upper bound keeps the int cast in range.
                    if (t > 0 && t <= Int32.MaxValue)
                        PILOT_Delay((int)(t / 1000));
                    break;

                case __PILOT_TASK_KIND.Default:
                    break;
                case __PILOT_TASK_KIND.Event:
                    break;
                case __PILOT_TASK_KIND.Trigger:
                    break;
            }
        }

        #endregion //PILOT Task scheduling



        #region PILOT task support

        public static Int64 PILOT_GetTick()
        {
            return Environment.TickCount;
        }


        public static void PILOT_Delay(Int32 delay)
        {
            Thread.Sleep(delay);
        }
        #endregion //PILOT task support
        #region PILOT_Task

        static AutoResetEvent PILOT_GetEvent(RtTaskInfo rtTask)
        {
            // Caches the registry event in Are on first use.
            return rtTask.Are == null ? (rtTask.Are = RtResource.PILOT_GetEvent(rtTask.EventId)) : rtTask.Are;
        }
        static __PILOT_TASK_UNIT_KIND PILOT_GetTaskUnit(RtTaskInfo rtTask)
        {
            return (rtTask.UnitKind);
        }

        static long PILOT_GetTaskInterval(RtTaskInfo rtTask)
        {
            return (rtTask.Period);
        }
        #endregion //PILOT_Task

    }
    #endregion //Runtime
}
