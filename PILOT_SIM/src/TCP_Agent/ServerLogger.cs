/*
 * Implements IProtoLog by forwarding each level to Trace under the category names that the console
 * listener colours. One shared instance is created lazily on first use and is used by both the
 * server and the per-client agents.
 */
using System;
using System.Diagnostics;
using ConsoleTraceListener = PILOT_SIM.ConsoleTraceListener;
using PilotProtoLib;

namespace TCP_Agent
{
    public class ServerLogger : IProtoLog
    {
        /// <summary>
        /// With its default mode, Lazy builds exactly one logger even when several threads ask for
        /// it at the same moment.
        /// </summary>
        public static readonly Lazy<IProtoLog> DefaultLogger = new Lazy<IProtoLog>(() => new ServerLogger());

        public static IProtoLog GetDefaultLogger() => DefaultLogger.Value;

        /// <summary>
        /// Passes no category, so the message prints in the console's current colour.
        /// </summary>
        public void Write(string message) => Trace.WriteLine(message);
        public void WriteLeft(string message) => Trace.WriteLine(message, ConsoleTraceListener.CurLeft);
        public void Info(string message) => Trace.WriteLine(message, ConsoleTraceListener.CatInfo);
        public void Warning(string message) => Trace.WriteLine(message, ConsoleTraceListener.CatWarning);
        public void Error(string message) => Trace.WriteLine(message, ConsoleTraceListener.CatError);
    }
}
