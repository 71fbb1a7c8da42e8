using System;
using System.Runtime.InteropServices;

namespace PilotProtoLib
{
    /// <summary>
    /// Reply to ReceiveFile: the length of the file that follows.
    /// </summary>
    [Serializable, StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct MyReadFileCmdReply
    {
        public uint Uid;        // unique id
        public uint Reply;      // cmd
        public uint Ack;        // ACK
        public uint FileLength; // bytes that follow
        public uint Crc;        // crc of the bytes before
    }
}
