using System;
using System.Runtime.InteropServices;

namespace PilotProtoLib
{
    /// <summary>
    /// SendFile (0xA55A) and ReceiveFile (0xA55B) command.
    /// </summary>
    [Serializable, StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct MyReadFileCmd
    {
        public uint Uid;            // unique id
        public uint Cmd;            // command code
        public uint FileLength;     // bytes that follow (SendFile)
        public uint FileNameLength; // length of FileName
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
        public string FileName;
        public uint Crc;            // crc of the bytes before
    }
}
