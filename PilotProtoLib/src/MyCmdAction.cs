namespace PilotProtoLib
{
    /// <summary>
    /// Action of a ControlCmd (MyControlCmd.Action).
    /// </summary>
    public enum MyCmdAction : uint
    {
        DAEMON_CONTROL_START = 0xAA01u,
        DAEMON_CONTROL_STOP = 0xAA02u,
        DAEMON_CONTROL_RESET = 0xAA03u,
        DAEMON_BOOTSTRAP = 0xAA04u,
        DAEMON_SHUTDOWN = 0xAA05u
    }

    /// <summary>
    /// Ack of the server's last reply to a command; SUCCESS is the "done" ack the client waits for.
    /// </summary>
    public enum MyCmdAck : uint
    {
        SUCCESS = 0xABBAu,
        NOT_SUPPORTED = 0xAAFFu,
        CRC_ERROR = 0xAAFEu
    }
}
