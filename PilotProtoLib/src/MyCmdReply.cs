using System;
using System.Runtime.InteropServices;

namespace PilotProtoLib
{
    /// <summary>
    /// Pack = 1 gives 16 bytes with Crc at offset 12, so the CRC covers Uid, Reply and Ack.
    /// </summary>
    [Serializable, StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct MyCmdReply
    {
        public uint Uid;   // unique id
        public uint Reply; // CMD_ACK + cmd
        public uint Ack;   // ACK for Read/Write/Control
        public uint Crc;   // data crc value

        public override string ToString()
        {
            return string.Format("MyCmdReply: UID=0x{0:X}, Code=0x{1:X}, Ack=0x{2:X}", Uid, Reply, Ack);
        }

    }
}
