/*
 * Reads fixed-layout structs by taking exactly Marshal.SizeOf(T) bytes, pinning them and
 * marshalling them into T. One overload also returns the raw bytes and the CmdCrcHelper hash of
 * the bytes before the struct's Crc field. Callers compare that hash with the Crc value they
 * receive.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace PilotProtoLib
{
    public class MemoryReader : BinaryReader
    {
        public MemoryReader(Stream stream) : base(stream)
        {
        }

        public MemoryReader(byte[] buffer) : base(new MemoryStream(buffer))
        {
        }

        public T ReadStruct<T>()
        {
            int size = Marshal.SizeOf(typeof(T));
            byte[] bytes = ReadBytes(size);
            // A short read means the stream ended partway through the struct, so a partial buffer
            // is never marshalled.
            if (bytes.Length < size)
                throw new EndOfStreamException();

            GCHandle handle = GCHandle.Alloc(bytes, GCHandleType.Pinned);

            T theStructure = (T)Marshal.PtrToStructure(handle.AddrOfPinnedObject(), typeof(T));

            handle.Free();

            return theStructure;
        }

        public T ReadStruct<T>(out byte[] bytes, out uint crcValue)
        {
            int size = Marshal.SizeOf(typeof(T));
            bytes = ReadBytes(size);
            if (bytes.Length < size)
                throw new EndOfStreamException();
            crcValue = 0;

            GCHandle handle = GCHandle.Alloc(bytes, GCHandleType.Pinned);
            IntPtr pt = handle.AddrOfPinnedObject();

            // T must have a field named Crc, or Marshal.OffsetOf throws ArgumentException. For
            // MyCmdReply (four packed uints) the offset is 12, so the first 12 bytes are hashed.
            int itemOffset = (int)Marshal.OffsetOf(typeof(T), "Crc");
            if (bytes.Length > itemOffset)
                crcValue = (uint) CmdCrcHelper.GetCrc(bytes, itemOffset);

            T theStructure = (T)Marshal.PtrToStructure(pt, typeof(T));

            handle.Free();

            return theStructure;
        }

        /// <summary>
        /// This overload does no length check, so bytes must hold at least Marshal.SizeOf(T) bytes.
        /// </summary>
        public static T ReadStruct<T>(byte[] bytes)
        {
            GCHandle handle = GCHandle.Alloc(bytes, GCHandleType.Pinned);

            T theStructure = (T)Marshal.PtrToStructure(handle.AddrOfPinnedObject(), typeof(T));

            handle.Free();

            return theStructure;
        }
    }
}
