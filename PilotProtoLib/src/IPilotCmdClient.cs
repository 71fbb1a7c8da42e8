namespace PilotProtoLib
{
    /// <summary>
    /// The client calls of the agent protocol; each returns 0 (or a length) on success, -1 on error.
    /// </summary>
    public interface IPilotCmdClient
    {
        int SendFile(string file);
        int SendHex(string file, int address);
        int WriteData(byte[] data, int address, int length);
        int ReceiveFile(string file);
        int ReadData(byte[] data, int address, int length);
        int ReadDataAsn1(byte[] asn1data, int address, out byte[] replyAsn1data);
        int ReadDataAsn1(ref byte[] asn1data, int address);
        int ControlCmd(string command);
    }
}
