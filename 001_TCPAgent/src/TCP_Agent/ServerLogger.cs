using System;
using PilotProtoLib;

namespace TCP_Agent
{
    public class ServerLogger : IProtoLog
    {
        /// <summary>
        /// Shared lazily created logger returned by GetDefaultLogger.
        /// </summary>
        public static readonly Lazy<IProtoLog> DefaultLogger = null;

        public static IProtoLog GetDefaultLogger() => throw null;

        public void Write(string message) => throw null;
        /// <summary>
        /// Write variant for text meant to appear at the left, matching the Left category.
        /// </summary>
        public void WriteLeft(string message) => throw null;
        public void Info(string message) => throw null;
        public void Warning(string message) => throw null;
        public void Error(string message) => throw null;
    }
}
