using System;
using System.Runtime.InteropServices;

namespace PilotProtoLib
{
    /// <summary>
    /// WriteData (0xBB01), ReadData (0xBB02) and ReadDataAsn1 (0xBA02) command.
    /// </summary>
    [Serializable, StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct MyReadDataCmd
    {
        public uint Uid;         // unique id
        public uint Cmd;         // command code
        public uint BaseAddress; // block address
        public uint BlockLength; // block length
        public uint Crc;         // crc of the bytes before; of the ASN.1 data for ReadDataAsn1
    }
}
