/*
 * Translates Catel LogEvent values into System.Diagnostics TraceLevel values by a fixed table
 * lookup; the other half of the partial TraceHelper class does the same for TraceEventType.
 */
using Catel.Logging;

namespace Catel.Diagnostics
{
    using System.Collections.Generic;
    using System.Diagnostics;

    public static partial class TraceHelper
    {
        /// <summary>
        /// Debug has no level of the same name in TraceLevel, so it becomes Verbose.
        /// </summary>
        private static readonly Dictionary<LogEvent, TraceLevel> LogEventTraceLevels =
                new Dictionary<LogEvent, TraceLevel>
               {
                    {LogEvent.Error, TraceLevel.Error},
                    {LogEvent.Warning, TraceLevel.Warning},
                    {LogEvent.Info, TraceLevel.Info},
                    {LogEvent.Debug, TraceLevel.Verbose}
               };

        public static TraceLevel ConvertLogEventToTraceLevel(LogEvent eventType)
        {
            // LogEvent.Info returns TraceLevel.Info, and a value missing from the table returns
            // Off instead of throwing.
            if (LogEventTraceLevels.ContainsKey(eventType))
            {
                return LogEventTraceLevels[eventType];
            }
            else
            {
                return TraceLevel.Off;
            }
        }
    }
}
