using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Threading;

namespace PILOT_RT
{
    #region Enums
    /// <summary>
    /// task creation mode
    /// </summary>
    [Serializable]
    [System.ComponentModel.DefaultValue(__PILOT_TASK_KIND.Default)]
    public enum __PILOT_TASK_KIND
    {
        /// <summary>
        /// not defined
        /// </summary>
        None,

        /// <summary>
        /// default
        /// </summary>
        Default,

        /// <summary>
        /// cyclic with delay
        /// </summary>
        Cyclic,
        
        /// <summary>
        /// cyclic by event
        /// </summary>
        Event,

        /// <summary>
        /// cyclic by trigger
        /// </summary>
        Trigger
    }

    /// <summary>
    /// memory area allocation mode
    /// </summary>
    public enum __MemAreaKind
    {
        /// <summary>
        /// not asigned - system managed
        /// </summary>
        MemArea_None,

        /// <summary>
        /// input memory
        /// </summary>
        MemArea_I,

        /// <summary>
        /// output memory
        /// </summary>
        MemArea_Q,

        /// <summary>
        /// internal memory
        /// </summary>
        MemArea_M
    }

    /// <summary>
    /// task flags
    /// </summary>
    [Serializable]
    [Flags]
    public enum __PILOT_TASK_FLAGS: int
    {
        None = 0,
        /// <summary>
        /// Same value as WD_ENA; both names test the same bit.
        /// </summary>
        WD_Enable = 1,
        /// <summary>
        /// watchdog enabled
        /// </summary>
        WD_ENA = 1,

        /// <summary>
        /// task disabled
        /// </summary>
        DISABLED = 2
    }


    /// <summary>
    /// time units
    /// </summary>
    [Serializable]
    [System.ComponentModel.DefaultValue(__PILOT_TASK_UNIT_KIND.msec)]
    public enum __PILOT_TASK_UNIT_KIND: int
    {
        /// <summary>
        /// Values are powers-of-ten exponents relative to ms: usec -3, sec +3.
        /// </summary>
        usec = -3,
        msec = 0,
        sec = 3
    }
    #endregion

    /// <summary>
    /// Explicit 64-byte layout of 4-byte slots; the pointer fields hold 32-bit addresses.
    /// </summary>
    [Serializable]
    [System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Explicit, Size = 64, CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
    public struct __PILOT_TASK_INFO
    { 
        [System.Runtime.InteropServices.FieldOffsetAttribute(0)]
        public UInt32 Name;
        
        [System.Runtime.InteropServices.FieldOffsetAttribute(4)]
        public Int32 EventId;

        [System.Runtime.InteropServices.FieldOffsetAttribute(8)]
        public Int32 Interval;
        
        /// <summary>
        /// Payload sits at 16 after Delay at 12, so declaration order differs from memory order.
        /// </summary>
        [System.Runtime.InteropServices.FieldOffsetAttribute(16)]
        public Int32 Payload;
        
        [System.Runtime.InteropServices.FieldOffsetAttribute(12)]
        public Int32 Delay;

        [System.Runtime.InteropServices.FieldOffsetAttribute(20)]
        public __PILOT_TASK_UNIT_KIND Unit;
        
        [System.Runtime.InteropServices.FieldOffsetAttribute(24)]
        public Int32 Priority;

        [System.Runtime.InteropServices.FieldOffsetAttribute(28)]
        public __PILOT_TASK_KIND Type;
        
        [System.Runtime.InteropServices.FieldOffsetAttribute(32)]
        public Int32 WD;

        [System.Runtime.InteropServices.FieldOffsetAttribute(36)]
        public __PILOT_TASK_FLAGS Flags;
        
       [System.Runtime.InteropServices.FieldOffsetAttribute(40)]
        public UInt32 ExecEntry;
        
        [System.Runtime.InteropServices.FieldOffsetAttribute(44)]
        public UInt32 InitEntry;

        [System.Runtime.InteropServices.FieldOffsetAttribute(48)]
        public UInt32 RInitEntry;
        
        [System.Runtime.InteropServices.FieldOffsetAttribute(52)]
        public UInt32 DestroyEntry;
        
        [System.Runtime.InteropServices.FieldOffsetAttribute(56)]
        public UInt32 Stub_14;

        [System.Runtime.InteropServices.FieldOffsetAttribute(60)]
        public UInt32 Stub_15;
    };



    public partial class RtTaskInfo
    {
        /// <summary>
        /// task name
        /// </summary>
        public string Name;

        /// <summary>
        /// Last cycle duration in microseconds, set by PILOT_TaskEpilog.
        /// </summary>
        public long CurrentDuration;

        /// <summary>
        /// task type
        /// </summary>
        public Type Type;

        /// <summary>
        /// task instance
        /// </summary>
        public object Instance;

        /// <summary>
        /// task .Net thread
        /// </summary>
        public Thread ThreadObject;

        /// <summary>
        /// task process
        /// </summary>
        public ThreadStart TaskProcess;



        /// <summary>
        /// task cancellation token
        /// </summary>
        public CancellationTokenSource CtSrc;

        /// <summary>
        /// task invocation count
        /// </summary>
        public int Cnt;


        /// <summary>
        /// Decides whether the prolog waits on an event and whether the epilog sleeps.
        /// </summary>
        public __PILOT_TASK_KIND TypeKind;

        public __PILOT_TASK_UNIT_KIND UnitKind;

        /// <summary>
        /// task interval in ms
        /// </summary>
        public Int32 Period;

        /// <summary>
        /// task delay in ms
        /// </summary>
        public Int32 Delay;
        /// <summary>
        /// Not set by StartTasks.
        /// </summary>
        public Int32 Watchdog;
        public Int16 EventId;
        public Int16 Prio;
        /// <summary>
        /// Shared by every task with the same EventId; one Set wakes only one waiter.
        /// </summary>
        public AutoResetEvent Are;

        public int watchdogRemain;
        public int periodRemain;
        internal UInt32 tActivated;
        internal UInt32 iterativeDuration;
        public bool Active;
        public bool startRequested;
        public bool haltRequested;
        public bool abortRequested;
        public int TaskId;
        /// <summary>
        /// Cycle start timestamp in microseconds, from PILOT_GetTimeStamp.
        /// </summary>
        public long WakeUpTime;
        public long MaxDuration;

        public RtTaskInfo()
        {
        }

        public void Process()
        {
        }

        public void Start()
        {
            if (ThreadObject != null)
                ThreadObject.Start();
        }
        public void Abort()
        {
            if (ThreadObject != null)
                ThreadObject.Abort();
        }

        /// <summary>
        /// Waits forever on Are and calls the empty Process; throws if Are is null.
        /// </summary>
        private void taskBody()
        {
            while(true)
            {
                Are.WaitOne();
                Process();
            }

        }
    }
}
