/*
 * Collapses System.Diagnostics TraceEventType values onto the coarser TraceLevel scale through a
 * fixed table, returning Off for any type the table does not list.
 */
using System.Collections.Generic;
using System.Diagnostics;
using Catel.MVVM;

namespace Catel.Diagnostics
{
    public static partial class TraceHelper
    {
        /// <summary>
        /// Critical and Error both map to TraceLevel.Error, since TraceLevel has no separate
        /// critical level. Activity types such as Start, Stop or Transfer are deliberately absent.
        /// </summary>
        private static readonly Dictionary<TraceEventType, TraceLevel> TraceLevels =
                new Dictionary<TraceEventType, TraceLevel>
               {
                    {TraceEventType.Critical, TraceLevel.Error},
                    {TraceEventType.Error, TraceLevel.Error},
                    {TraceEventType.Warning, TraceLevel.Warning},
                    {TraceEventType.Information, TraceLevel.Info},
                    {TraceEventType.Verbose, TraceLevel.Verbose}
               };

        public static TraceLevel ConvertTraceEventTypeToTraceLevel(TraceEventType eventType)
        {
            // An unlisted type, for example TraceEventType.Start, yields TraceLevel.Off.
            if (TraceLevels.ContainsKey(eventType))
            {
                return TraceLevels[eventType];
            }
            else
            {
                return TraceLevel.Off;
            }
        }
    }
}
