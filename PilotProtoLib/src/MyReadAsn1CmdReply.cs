using System;
using System.Runtime.InteropServices;

namespace PilotProtoLib
{
    /// <summary>
    /// Reply to ReadDataAsn1: the length and crc of the ASN.1 data that follows.
    /// </summary>
    [Serializable, StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct MyReadAsn1CmdReply
    {
        public uint Uid;        // unique id
        public uint Reply;      // cmd
        public uint Ack;        // ACK
        public uint Asn1Length; // bytes that follow
        public uint Crc;        // crc of the ASN.1 data
    }
}
