/*
 * Adds composite-format overloads to IProtoLog. Each one runs string.Format over its arguments and
 * passes the text to the interface method of the same name. A call with only a message binds to
 * the interface method, because instance methods win over extensions. Placeholders with no
 * matching argument make string.Format throw FormatException.
 */
namespace PilotProtoLib
{
    public static class ProtoLogExtension
    {
        public static void Write(this IProtoLog log, string format, params object[] args)
        {
            log.Write(string.Format(format, args));
        }

        public static void WriteLeft(this IProtoLog log, string format, params object[] args)
        {
            log.WriteLeft(string.Format(format, args));
        }

        public static void Info(this IProtoLog log, string format, params object[] args)
        {
            log.Info(string.Format(format, args));
        }

        public static void Warning(this IProtoLog log, string format, params object[] args)
        {
            log.Warning(string.Format(format, args));
        }

        public static void Error(this IProtoLog log, string format, params object[] args)
        {
            log.Error(string.Format(format, args));
        }
    }
}
