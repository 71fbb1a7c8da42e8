using Catel.Logging;

namespace Catel.Diagnostics
{
    using System.Collections.Generic;
    using System.Diagnostics;

    public static class TraceHelper2
    {
        /// <summary>
        /// LogEvent.Debug maps to Verbose; the other members keep their matching level names.
        /// </summary>
        private static readonly Dictionary<LogEvent, TraceLevel> TraceLevels =
                new Dictionary<LogEvent, TraceLevel>
               {
                    {LogEvent.Error, TraceLevel.Error},
                    {LogEvent.Warning, TraceLevel.Warning},
                    {LogEvent.Info, TraceLevel.Info},
                    {LogEvent.Debug, TraceLevel.Verbose}
               };

        public static TraceLevel ConvertLogEventToTraceLevel(LogEvent eventType)
        {
            if (TraceLevels.ContainsKey(eventType))
            {
                return TraceLevels[eventType];
            }
            else
            {
                // Any LogEvent not listed in the table yields Off rather than throwing.
                return TraceLevel.Off;
            }
        }
    }
}
