using System;
using System.Runtime.InteropServices;

namespace PilotProtoLib
{
    /// <summary>
    /// SendHex (0xC33C) command: a program image written at BaseAddress.
    /// </summary>
    [Serializable, StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct MyWriteFlashCmd
    {
        public uint Uid;         // unique id
        public uint Cmd;         // command code
        public uint BaseAddress; // flash address
        public uint BlockLength; // bytes that follow
        public uint Crc;         // crc of the bytes before
    }
}
