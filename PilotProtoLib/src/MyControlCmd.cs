using System;
using System.Runtime.InteropServices;

namespace PilotProtoLib
{
    /// <summary>
    /// ControlCmd (0xAA00) command; Action is a MyCmdAction.
    /// </summary>
    [Serializable, StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct MyControlCmd
    {
        public uint Uid;    // unique id
        public uint Cmd;    // command code
        public uint Action; // MyCmdAction
        public uint Crc;    // crc of the bytes before
    }
}
