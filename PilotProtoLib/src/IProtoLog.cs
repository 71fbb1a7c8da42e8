namespace PilotProtoLib
{
    /// <summary>
    /// Log of a protocol session; ProtoLogExtension adds the format forms.
    /// </summary>
    public interface IProtoLog
    {
        void Write(string message);
        void WriteLeft(string message);
        void Info(string message);
        void Warning(string message);
        void Error(string message);
    }
}
