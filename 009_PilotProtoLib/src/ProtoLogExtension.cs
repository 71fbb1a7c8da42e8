namespace PilotProtoLib
{
    public static class ProtoLogExtension
    {
        public static void Write(this IProtoLog log, string format, params object[] args)
        {
            var msg = string.Format(format, args);
            log.Write(msg);
        }

        public static void WriteLeft(this IProtoLog log, string format, params object[] args)
        {
            var msg = string.Format(format, args);
            log.WriteLeft(msg);
        }

        public static void Info(this IProtoLog log, string format, params object[] args)
        {
            var msg = string.Format(format, args);
            log.Info(msg);
        }

        public static void Warning(this IProtoLog log, string format, params object[] args)
        {
            var msg = string.Format(format, args);
            log.Warning(msg);
        }

        public static void Error(this IProtoLog log, string format, params object[] args)
        {
            var msg = string.Format(format, args);
            log.Error(msg);
        }
    }
}
