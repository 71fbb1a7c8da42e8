/*
 * Turns a fixed-layout struct into its marshalled bytes by way of unmanaged memory. It can
 * overwrite the Crc field with the CmdCrcHelper hash of the bytes before it. It then writes the
 * bytes to the stream and returns their count.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace PilotProtoLib
{
    public class MemoryWriter : BinaryWriter
    {
        public MemoryWriter(Stream stream) : base(stream)
        {
        }

        public MemoryWriter(byte[] buffer) : base(new MemoryStream(buffer))
        {
        }

        public int WriteStruct<T>(T t, bool updateCrc = true)
        {
            int rawsize = Marshal.SizeOf(typeof(T));
            IntPtr buffer = Marshal.AllocHGlobal(rawsize);
            Marshal.StructureToPtr(t, buffer, false);
            byte[] rawdatas = new byte[rawsize];
            Marshal.Copy(buffer, rawdatas, 0, rawdatas.Length);
            if (updateCrc)
            {
                var itemOffset = (int) Marshal.OffsetOf(typeof(T), "Crc");
                // The int hash is stored little-endian on any host. With updateCrc false the
                // struct's own Crc goes out unchanged, which ReadDataAsn1 relies on.
                byte[] crcbits = BitConverter.GetBytes(CmdCrcHelper.GetCrc(rawdatas, itemOffset));
                if (!BitConverter.IsLittleEndian)
                    Array.Reverse(crcbits);
                crcbits.CopyTo(rawdatas, itemOffset);
            }

            Marshal.FreeHGlobal(buffer);
            Write(rawdatas);

            return rawdatas.Length;
        }
    }
}
