/*
 * Holds process-wide runtime services: a registry of AutoResetEvents keyed by event id, through
 * which tasks wait and other code signals, and a microsecond timestamp used for task timing.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace PILOT_RT
{
    public class RtResource
    {
        private static readonly DateTimeOffset UnixEpoch = new DateTimeOffset(1970, 1, 1, 0, 0, 0, TimeSpan.Zero);

        //  Synchronization events from PILOT_GLB__STRUCT.c

        public static Dictionary<int, AutoResetEvent> SysEvtLst = new Dictionary<int, AutoResetEvent>();

        #region PILOT Event

        /// <summary>
        /// Signalling an id that PILOT_GetEvent has not yet registered does nothing and returns
        /// false; PILOT_WaitEvent likewise returns false at once.
        /// </summary>
        public static bool PILOT_InvokeEvent(Int16 eventId)
        {
            if (SysEvtLst.TryGetValue(eventId, out AutoResetEvent moniker))
                return moniker.Set();
            return false;
        }

        public static bool PILOT_WaitEvent(Int16 eventId)
        {
            if (SysEvtLst.TryGetValue(eventId, out AutoResetEvent moniker))
                return moniker.WaitOne();
            return false;
        }

        public static AutoResetEvent PILOT_GetEvent(Int16 eventId)
        {
            if (!SysEvtLst.TryGetValue(eventId, out AutoResetEvent moniker))
            {
                moniker = new AutoResetEvent(false);
                SysEvtLst[eventId] = moniker;
            }
            return moniker;
        }


        public static void PILOT_InitEvents()
        {
        }

        public static void PILOT_SubscribeEvents()
        {

        }
        #endregion //PILOT Event

        #region PILOT timer and ticks

        public static Int64 PILOT_GetTimeStamp()
        {
            // Ticks are 100 ns, so dividing by 10 gives microseconds since the Unix epoch; one
            // second yields 1,000,000.
            return (DateTimeOffset.Now - UnixEpoch).Ticks/10;
        }

        #endregion PILOT timer and ticks


    }
}
