using System;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Runtime.InteropServices;

namespace PilotProtoLib
{
    /// <summary>
    /// Server half of the protocol of MyCmdSequences: reads each command from the stream, checks its
    /// CRC and answers it in the sequence the matching client call expects, doing the work through
    /// the hooks. Run serves the connection until the client closes it.
    /// </summary>
    public abstract class MyCmdServer
    {
        /// <summary>
        /// Sent once a command is taken on and before its work starts; the final reply of a command
        /// carries SUCCESS instead.
        /// </summary>
        private const uint Accept = 0x5AA5u;
        private readonly Stream netStream;
        private readonly MemoryReader reader;
        public IProtoLog ProtoLog { get; set; }

        protected MyCmdServer(Stream netStream)
        {
            this.netStream = netStream;
            reader = new MemoryReader(netStream);
            ProtoLog = new MyConsoleLogger();
        }

        public void Run()
        {
            try
            {
                byte[] header;
                // A short read ends the loop. This happens when the client closes the connection
                // between commands. The header goes on to the handler because it is the first 8
                // bytes of every command struct.
                while ((header = reader.ReadBytes(8)).Length == 8)
                    Serve(header, BitConverter.ToUInt32(header, 0), BitConverter.ToUInt32(header, 4));
            }
            catch (Exception e) when (e is IOException || e is ObjectDisposedException)
            {
                ProtoLog.Warning("Connection lost: {0}", e.Message);
            }
            catch (Exception e)
            {
                ProtoLog.Error("Error: {0}", (e.InnerException ?? e).Message);
            }
        }

        /// <summary>
        /// The reply order of each case must match what the client call expects. An extra or
        /// missing Reply desynchronises the stream for every later command.
        /// </summary>
        private void Serve(byte[] header, uint uid, uint cmd)
        {
            ProtoLog.Write("Received CMD=0x{0:X}", cmd);
            switch (cmd)
            {
                case 0xA55Au:
                    if (ReadCmd(header, out MyReadFileCmd sendFile))
                    {
                        Reply(uid, cmd, Accept);
                        ProtoLog.Write("  {0} bytes received", ClientSendFileImpl(sendFile));
                        Reply(uid, cmd, (uint)MyCmdAck.SUCCESS);
                    }
                    break;
                case 0xA55Bu:
                    ServeReceiveFile(header, uid, cmd);
                    break;
                case 0xC33Cu:
                    if (ReadCmd(header, out MyWriteFlashCmd hex))
                    {
                        Reply(uid, cmd, Accept);
                        DAEMON_Shutdown(); // erase: the loaded program goes before its file is written
                        // This second Accept tells the client the shutdown is done and the hex
                        // data may follow.
                        Reply(uid, cmd, Accept);
                        ProtoLog.Write("  {0} bytes written", ClientWriteHexImpl(hex));
                        Reply(uid, cmd, (uint)MyCmdAck.SUCCESS);
                    }
                    break;
                case 0xBB01u:
                    if (ReadCmd(header, out MyReadDataCmd write))
                    {
                        Reply(uid, cmd, Accept);
                        ProtoLog.Write("  {0} bytes received", ClientWriteDataImpl(write));
                        Reply(uid, cmd, (uint)MyCmdAck.SUCCESS);
                    }
                    break;
                case 0xBB02u:
                    if (ReadCmd(header, out MyReadDataCmd read))
                    {
                        Reply(uid, cmd, Accept);
                        ProtoLog.Write("  {0} bytes sent", ClientReadDataImpl(read));
                        ReplyToClientAck(uid, cmd);
                    }
                    break;
                case 0xBA02u:
                    ServeReadDataAsn1(header, uid, cmd);
                    break;
                case 0xAA00u:
                    if (ReadCmd(header, out MyControlCmd control))
                        Reply(uid, cmd, (uint)Control((MyCmdAction)control.Action));
                    break;
                default:
                    // The frame's length is unknown: drop what has arrived of it and refuse it.
                    if (netStream is NetworkStream ns)
                        while (ns.DataAvailable)
                            ns.Read(new byte[256], 0, 256);
                    ProtoLog.Error("Error: Command 0x{0:X} not supported.", cmd);
                    Reply(uid, cmd, (uint)MyCmdAck.NOT_SUPPORTED);
                    break;
            }
        }

        private void ServeReceiveFile(byte[] header, uint uid, uint cmd)
        {
            var ack = MyCmdAck.CRC_ERROR;
            long length = 0;
            // No refusal inside ReadCmd. This command always answers with the larger
            // MyReadFileCmdReply, and a plain reply would break that format.
            if (ReadCmd(header, out MyReadFileCmd cmdData, false))
            {
                try
                {
                    length = ClientReceiveFileLength(cmdData);
                    // Zero marks success here and is sent as Accept. Any other value is sent as it
                    // stands, with no file data after it.
                    ack = 0;
                }
                catch (Exception e)
                {
                    ProtoLog.Error("Error: {0}", e.Message);
                    ack = MyCmdAck.NOT_SUPPORTED;
                }
            }
            new MemoryWriter(netStream).WriteStruct(new MyReadFileCmdReply
                { Uid = uid, Reply = cmd, Ack = ack == 0 ? Accept : (uint)ack, FileLength = (uint)length });
            if (ack != 0)
                return;
            // The hook receives the length announced to the client.
            cmdData.FileLength = (uint)length;
            ProtoLog.Write("  {0} bytes sent", ClientReceiveFileImpl(cmdData));
            ReplyToClientAck(uid, cmd);
        }

        private void ServeReadDataAsn1(byte[] header, uint uid, uint cmd)
        {
            // The CRC of this command covers the ASN1 payload rather than the struct, so ReadCmd
            // is not used. The payload is read even when it fails the check, so that the next
            // header starts at the right byte.
            var cmdData = ReadStruct<MyReadDataCmd>(header, out _);
            var asn1data = ReadExactly((int)cmdData.BlockLength);
            // On a CRC error or a hook failure, the reply carries an empty payload and the CRC of
            // zero bytes.
            var reply = new byte[0];
            var ack = Accept;
            if (cmdData.Crc != (uint)CmdCrcHelper.GetCrc(asn1data, asn1data.Length))
            {
                ProtoLog.Error("CRC error in ASN1 data!");
                ack = (uint)MyCmdAck.CRC_ERROR;
            }
            else
            {
                try
                {
                    reply = ClientReadDataAsn1Impl(cmdData, asn1data);
                }
                catch (Exception e)
                {
                    ProtoLog.Error("Error: {0}", e.Message);
                    ack = (uint)MyCmdAck.NOT_SUPPORTED;
                }
            }
            var writer = new MemoryWriter(netStream);
            writer.WriteStruct(new MyReadAsn1CmdReply
            {
                Uid = uid, Reply = cmd, Ack = ack, Asn1Length = (uint)reply.Length,
                Crc = (uint)CmdCrcHelper.GetCrc(reply, reply.Length)
            }, false);
            // The payload follows its header directly, and the client takes its size from
            // Asn1Length.
            writer.Write(reply);
        }

        private MyCmdAck Control(MyCmdAction action)
        {
            try
            {
                // A throwing hook becomes NOT_SUPPORTED, so the connection keeps serving.
                return DAEMON_Control(action);
            }
            catch (Exception e)
            {
                ProtoLog.Error("Error: {0}", (e.InnerException ?? e).Message);
                return MyCmdAck.NOT_SUPPORTED;
            }
        }

        /// <summary>
        /// Reads the ack the client sends after receiving data, and answers it with the done reply.
        /// </summary>
        private void ReplyToClientAck(uint uid, uint cmd)
        {
            // The client's ack has the MyCmdReply layout. A bad CRC or any ack other than Accept
            // is answered with CRC_ERROR.
            var ok = ReadCmd(reader.ReadBytes(8), out MyCmdReply clientAck, false) && clientAck.Ack == Accept;
            Reply(uid, cmd, ok ? (uint)MyCmdAck.SUCCESS : (uint)MyCmdAck.CRC_ERROR);
        }

        /// <summary>
        /// Reads the rest of the command whose first bytes are in header and checks its CRC; a bad
        /// CRC is refused with CRC_ERROR when refuse is set.
        /// </summary>
        private bool ReadCmd<T>(byte[] header, out T cmdData, bool refuse = true)
        {
            cmdData = ReadStruct<T>(header, out var bytes);
            // The CRC covers every byte before the Crc field. The struct layout must therefore
            // keep that field after all the fields it protects.
            var crcOffset = (int)Marshal.OffsetOf(typeof(T), "Crc");
            var crc = (uint)CmdCrcHelper.GetCrc(bytes, crcOffset);
            if (crc == BitConverter.ToUInt32(bytes, crcOffset))
                return true;
            ProtoLog.Error("CRC error! Expected 0x{0:X}", crc);
            if (refuse)
                Reply(BitConverter.ToUInt32(header, 0), BitConverter.ToUInt32(header, 4), (uint)MyCmdAck.CRC_ERROR);
            return false;
        }

        private T ReadStruct<T>(byte[] header, out byte[] bytes)
        {
            // Only the rest of the struct is read; for example, a 20-byte struct after the 8-byte
            // header needs 12 more bytes.
            bytes = header.Concat(ReadExactly(Marshal.SizeOf(typeof(T)) - header.Length)).ToArray();
            return MemoryReader.ReadStruct<T>(bytes);
        }

        private byte[] ReadExactly(int count)
        {
            var bytes = reader.ReadBytes(count);
            if (bytes.Length < count)
                throw new EndOfStreamException("The client closed the connection.");
            return bytes;
        }

        private void Reply(uint uid, uint cmd, uint ack)
        {
            new MemoryWriter(netStream).WriteStruct(new MyCmdReply { Uid = uid, Reply = cmd, Ack = ack });
        }

        protected abstract int ClientSendFileImpl(MyReadFileCmd cmdData);
        /// <summary>
        /// Length of the file ClientReceiveFileImpl will send; throws where it can't be read.
        /// </summary>
        protected abstract long ClientReceiveFileLength(MyReadFileCmd cmdData);
        protected abstract int ClientReceiveFileImpl(MyReadFileCmd cmdData);
        protected abstract int ClientReadDataImpl(MyReadDataCmd cmdData);
        protected abstract byte[] ClientReadDataAsn1Impl(MyReadDataCmd cmdData, byte[] asn1data);
        protected abstract int ClientWriteDataImpl(MyReadDataCmd cmdData);
        protected abstract int ClientWriteHexImpl(MyWriteFlashCmd cmdData);
        protected abstract int DAEMON_Bootstrap();
        protected abstract int DAEMON_Shutdown();

        /// <summary>
        /// Virtual so a subclass can add actions; unknown actions get NOT_SUPPORTED.
        /// </summary>
        protected virtual MyCmdAck DAEMON_Control(MyCmdAction action)
        {
            switch (action)
            {
                case MyCmdAction.DAEMON_BOOTSTRAP:
                    DAEMON_Bootstrap();
                    return MyCmdAck.SUCCESS;
                case MyCmdAction.DAEMON_SHUTDOWN:
                    DAEMON_Shutdown();
                    return MyCmdAck.SUCCESS;
                default:
                    return MyCmdAck.NOT_SUPPORTED;
            }
        }
    }
}
