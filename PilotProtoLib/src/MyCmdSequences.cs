/*
 * Implements the client side of a binary command protocol over one shared stream. Each operation
 * writes a packed command struct through MemoryWriter, which fills its Crc with a hash of the
 * header bytes. It then reads a reply struct through MemoryReader and requires it to echo
 * ClientUid and the command code, carry the expected Ack and hold a Crc equal to the locally
 * computed hash. Most operations then move a payload in chunks of at most 256 bytes and wait for a
 * final reply that must carry MyCmdAck.SUCCESS. Results are 0 on success (ReadDataAsn1 returns a
 * length) and -1 after an error is logged. Because every read and write goes through netStream in
 * a fixed order, one operation must finish before another starts on the same stream.
 */
using System;
using System.IO;
using System.Text;

namespace PilotProtoLib
{
    public class MyCmdSequences : IPilotCmdClient
    {
        /// <summary>
        /// Only the public constructor sets this, so an instance built through the protected
        /// constructor alone has no stream.
        /// </summary>
        private Stream netStream;
        public IProtoLog ProtoLog { get; set; }
        /// <summary>
        /// Written into every command's Uid and required back in most replies' Uid. Defaults to 0.
        /// </summary>
        public int ClientUid { get; set; }

        /// <summary>
        /// Supplies a console logger and Uid 0. The public constructor chains here before it stores
        /// the stream.
        /// </summary>
        protected MyCmdSequences()
        {
            ProtoLog = new MyConsoleLogger();
            ClientUid = 0;
        }

        public MyCmdSequences(Stream netStream) : this()
        {
            this.netStream = netStream;
        }

        /// <summary>
        /// Sequence: command 0xA55A with the file's name and size, a first reply, the raw file
        /// bytes, then a final reply. Returns 0 on success and -1 for a missing file or any reply
        /// mismatch.
        /// </summary>
        public int SendFile(string file)
        {
            var filepath = file.Trim();
            // The local file is opened by the trimmed path, but only its last path part is put
            // into the command.
            var filename = Path.GetFileName(filepath);
            ProtoLog.Info(string.Format("Start sending file '{0}'...", filepath));
            var fileinfo = new FileInfo(filepath);
            if (!fileinfo.Exists)
            {
                ProtoLog.Error(string.Format("File '{0}' not exist!", filepath));
                return -1;
            }

            // The announced length is taken once from FileInfo here. The copy loop below sends
            // whatever the file holds when it is read.
            MyReadFileCmd cmdData = new MyReadFileCmd
                {
                    Uid = (uint) ClientUid,
                    Cmd = 0xA55Au,
                    FileLength = (uint) fileinfo.Length,
                    FileNameLength = 80u,
                    FileName = filename
                }
                ;

            ProtoLog.Write(string.Format("Send CMD=0x{0:X}", cmdData.Cmd));
            // The writers and readers are not disposed because disposing a BinaryWriter or
            // BinaryReader would also close netStream.
            MemoryWriter writer = new MemoryWriter(netStream);
            var writeBytes = writer.WriteStruct(cmdData);
            ProtoLog.Write(string.Format("  {0} bytes sent!", writeBytes));

            ProtoLog.Write("Wait for Reply...");
            MemoryReader reader = new MemoryReader(netStream);
            // For MyCmdReply this reads exactly 16 bytes. crcValue is the hash of the first 12
            // bytes (Uid, Reply, Ack), to be checked against the received Crc.
            var myCmdReply = reader.ReadStruct<MyCmdReply>(out var replyBytes, out var crcValue);
            // The raw reply bytes are decoded with the default encoding only so they can appear in
            // the log.
            ProtoLog.Write(string.Format("Received {0} bytes '{1}'", replyBytes.Length, Encoding.Default.GetString(replyBytes)));
            // The first reply must echo this client's Uid and the command code and carry Ack
            // 0x5AA5. The final reply below needs MyCmdAck.SUCCESS instead.
            if (myCmdReply.Uid != cmdData.Uid || myCmdReply.Reply != cmdData.Cmd || myCmdReply.Ack != 0x5AA5u)
            {
                ProtoLog.Error(string.Format("Reply error! Code=0x{0:X}, Ack=0x{1:X}", myCmdReply.Reply, myCmdReply.Ack));
                return -1;
            }
            // Header fields are checked before the Crc, so a reply for another client or command
            // is logged as a reply error rather than a CRC error.
            if (myCmdReply.Crc != crcValue)
            {
                ProtoLog.Error(string.Format("Reply CRC error! CRC=0x{0:X} but expected 0x{1:X}", myCmdReply.Crc, crcValue));
                return -1;
            }

            var start = DateTime.Now;
            ProtoLog.Write(string.Format("Sending file {0}, Length={1} bytes", cmdData.FileName, cmdData.FileLength));
            var total = (int) cmdData.FileLength;
            var buf = new byte[256];
            int count = 0, n = 0;
            using (FileStream fs = new FileStream(filepath, FileMode.Open, FileAccess.Read))
            {
                // Copies the file in reads of up to 256 bytes until Read returns 0. total is
                // decremented but does not bound this loop.
                while ((count = fs.Read(buf, 0, buf.Length)) > 0)
                {
                    netStream.Write(buf, 0, count);
                    total -= count;
                    n += count;
                }
            }

            ProtoLog.Write(" OK!");
            var stop = DateTime.Now;

            ProtoLog.Write(string.Format("  {0} bytes sent at {1:c}!", n, stop - start));

            ProtoLog.Write("Wait for Reply 2...");
            MemoryReader reader2 = new MemoryReader(netStream);
            // After the payload, the device sends a second reply with the same layout. It is
            // validated the same way except for the Ack value.
            var myCmdReply2 = reader2.ReadStruct<MyCmdReply>(out var replyBytes2, out var crcValue2);
            ProtoLog.Write(string.Format("Received {0} bytes '{1}'", replyBytes2.Length, Encoding.Default.GetString(replyBytes2)));
            if (myCmdReply2.Uid != cmdData.Uid || myCmdReply2.Reply != cmdData.Cmd || myCmdReply2.Ack != (uint)MyCmdAck.SUCCESS)
            {
                ProtoLog.Error(string.Format("Reply error! Code=0x{0:X}, Ack=0x{1:X}", myCmdReply2.Reply, myCmdReply2.Ack));
                return -1;
            }
            if (myCmdReply2.Crc != crcValue2)
            {
                ProtoLog.Error(string.Format("Reply CRC error! CRC=0x{0:X} but expected 0x{1:X}", myCmdReply2.Crc, crcValue2));
                return -1;
            }
            ProtoLog.Info("  OK!");

            return 0;
        }

        /// <summary>
        /// Sends the file's raw bytes as one block to be written at address, with command 0xC33C.
        /// Unlike SendFile, it waits for an extra reply after the first one before sending data.
        /// </summary>
        public int SendHex(string file, int address)
        {
            var filepath = file.Trim();
            var filename = Path.GetFileName(filepath);
            ProtoLog.Info(string.Format("Start sending HEX '{0}'...", filepath));
            var fileinfo = new FileInfo(filepath);
            if (!fileinfo.Exists)
            {
                ProtoLog.Error(string.Format("File '{0}' not exist!", filepath));
                return -1;
            }

            // BlockLength is the file size. The file's contents are copied unchanged, with no
            // parsing.
            MyWriteFlashCmd cmdData = new MyWriteFlashCmd
                {
                    Uid = (uint) ClientUid,
                    Cmd = 0xC33Cu,
                    BaseAddress = (uint) address,
                    BlockLength = (uint) fileinfo.Length
                }
                ;

            ProtoLog.Write(string.Format("Send CMD=0x{0:X}", cmdData.Cmd));
            MemoryWriter writer = new MemoryWriter(netStream);
            var writeBytes = writer.WriteStruct(cmdData);
            ProtoLog.Write(string.Format("  {0} bytes sent!", writeBytes));

            ProtoLog.Write("Wait for Reply...");
            MemoryReader reader = new MemoryReader(netStream);
            var myCmdReply = reader.ReadStruct<MyCmdReply>(out var replyBytes, out var crcValue);
            ProtoLog.Write(string.Format("Received {0} bytes '{1}'", replyBytes.Length, Encoding.Default.GetString(replyBytes)));
            if (myCmdReply.Uid != cmdData.Uid || myCmdReply.Reply != cmdData.Cmd || myCmdReply.Ack != 0x5AA5u)
            {
                ProtoLog.Error(string.Format("Reply error! Code=0x{0:X}, Ack=0x{1:X}", myCmdReply.Reply, myCmdReply.Ack));
                return -1;
            }
            if (myCmdReply.Crc != crcValue)
            {
                ProtoLog.Error(string.Format("Reply CRC error! CRC=0x{0:X} but expected 0x{1:X}", myCmdReply.Crc, crcValue));
                return -1;
            }

            // wait for Erasing FLASH...
            ProtoLog.Write("Wait for FLASH Erasing...");
            // Erasing can take longer than an ordinary reply, so the read timeout is doubled for
            // this one read; for example, 5000 ms becomes 10000. Timeouts of 0 or below
            // (Timeout.Infinite is -1) are left alone, and values at or above int.MaxValue / 2 are
            // not doubled so the product cannot overflow. netStream must support timeouts, because
            // the base Stream.ReadTimeout throws InvalidOperationException.
            int oldReadTimeout = netStream.ReadTimeout;
            if (oldReadTimeout > 0 && oldReadTimeout < int.MaxValue / 2)
            {
                netStream.ReadTimeout = 2 * oldReadTimeout;
            }

            // This third reply marks the end of erasing and is checked like the first one, with
            // Ack 0x5AA5.
            MemoryReader reader3 = new MemoryReader(netStream);
            var myCmdReply0 = reader3.ReadStruct<MyCmdReply>(out var replyBytes0, out var crcValue0);
            ProtoLog.Write(string.Format("Received {0} bytes '{1}'", replyBytes0.Length,
                                         Encoding.Default.GetString(replyBytes0)));

            if (myCmdReply0.Uid != cmdData.Uid || myCmdReply0.Reply != cmdData.Cmd || myCmdReply0.Ack != 0x5AA5u)
            {
                ProtoLog.Error(string.Format("Erasing error! Code=0x{0:X}, Ack=0x{1:X}", myCmdReply0.Reply, myCmdReply0.Ack));
                return -1;
            }

            if (myCmdReply0.Crc != crcValue0)
            {
                ProtoLog.Error(string.Format("Reply CRC error! CRC=0x{0:X} but expected 0x{1:X}", myCmdReply0.Crc, crcValue0));
                return -1;
            }

            // The timeout is set back before the payload, so the data transfer and the final reply
            // use the original value.
            netStream.ReadTimeout = oldReadTimeout;

            ProtoLog.Write("Erasing OK!");


            var start = DateTime.Now;
            ProtoLog.Write(string.Format("Sending flash at 0x{0:X8}, Length={1} bytes", cmdData.BaseAddress, cmdData.BlockLength));
            var total = (int) cmdData.BlockLength;
            var buf = new byte[256];
            int count = 0, n = 0;
            using (FileStream fs = new FileStream(filepath, FileMode.Open, FileAccess.Read))
            {
                while ((count = fs.Read(buf, 0, buf.Length)) > 0)
                {
                    netStream.Write(buf, 0, count);
                    total -= count;
                    n += count;
                }
            }

            ProtoLog.Write(" OK!");
            var stop = DateTime.Now;

            ProtoLog.Write(string.Format("  {0} bytes sent at {1:c}!", n, stop - start));

            ProtoLog.Write("Wait for Reply 2...");
            MemoryReader reader2 = new MemoryReader(netStream);
            var myCmdReply2 = reader2.ReadStruct<MyCmdReply>(out var replyBytes2, out var crcValue2);
            ProtoLog.Write(string.Format("Received {0} bytes '{1}'", replyBytes2.Length, Encoding.Default.GetString(replyBytes2)));
            if (myCmdReply2.Uid != cmdData.Uid || myCmdReply2.Reply != cmdData.Cmd || myCmdReply2.Ack != (uint)MyCmdAck.SUCCESS)
            {
                ProtoLog.Error(string.Format("Reply error! Code=0x{0:X}, Ack=0x{1:X}", myCmdReply2.Reply, myCmdReply2.Ack));
                return -1;
            }
            if (myCmdReply2.Crc != crcValue2)
            {
                ProtoLog.Error(string.Format("Reply CRC error! CRC=0x{0:X} but expected 0x{1:X}", myCmdReply2.Crc, crcValue2));
                return -1;
            }

            ProtoLog.Info("  OK!");
            return 0;
        }

        /// <summary>
        /// Sends length bytes of data for address with command 0xBB01. It follows the same command,
        /// reply, payload and reply order as SendFile.
        /// </summary>
        public int WriteData(byte[] data, int address, int length)
        {
            ProtoLog.Info(string.Format("Start sending data block...", address, length));

            MyReadDataCmd cmdData = new MyReadDataCmd
                {
                    Uid = (uint) ClientUid,
                    Cmd = 0xBB01u,
                    BaseAddress = (uint) address,
                    BlockLength = (uint) length
                }
                ;

            ProtoLog.Write(string.Format("Send CMD=0x{0:X}", cmdData.Cmd));
            MemoryWriter writer = new MemoryWriter(netStream);
            var writeBytes = writer.WriteStruct(cmdData);
            ProtoLog.Write(string.Format("  {0} bytes sent!", writeBytes));

            ProtoLog.Write("Wait for Reply...");
            MemoryReader reader = new MemoryReader(netStream);
            var myCmdReply = reader.ReadStruct<MyCmdReply>(out var replyBytes, out var crcValue);
            ProtoLog.Write(string.Format("Received {0} bytes '{1}'", replyBytes.Length, Encoding.Default.GetString(replyBytes)));
            if (myCmdReply.Uid != cmdData.Uid || myCmdReply.Reply != cmdData.Cmd || myCmdReply.Ack != 0x5AA5u)
            {
                ProtoLog.Error(string.Format("Reply error! Code=0x{0:X}, Ack=0x{1:X}", myCmdReply.Reply, myCmdReply.Ack));
                return -1;
            }

            if (myCmdReply.Crc != crcValue)
            {
                ProtoLog.Error(string.Format("Reply CRC error! CRC=0x{0:X} but expected 0x{1:X}", myCmdReply.Crc, crcValue));
                return -1;
            }

            var start = DateTime.Now;
            ProtoLog.Write(string.Format("Sending data at 0x{0:X8}, Length={1} bytes", cmdData.BaseAddress, cmdData.BlockLength));

            var total = (int) cmdData.BlockLength;
            var buf = new byte[256];
            int count = 0, n = 0;
            using (Stream fs = new MemoryStream(data))
            {
                int chunkSize = buf.Length;
                // chunkSize shrinks to the remaining total, so at most length bytes leave data
                // even if the array is longer. Example with length 600: reads of 256, then 256
                // (total 88, so chunkSize becomes 88), then 88, and total 0 ends the loop. A
                // shorter array ends the loop early when Read returns 0. Length 0 sends nothing.
                while (total > 0 && (count = fs.Read(buf, 0, chunkSize)) > 0)
                {
                    netStream.Write(buf, 0, count);
                    total -= count;
                    n += count;
                    if (total < chunkSize)
                        chunkSize = total;
                }
            }

            ProtoLog.Write(" OK!");
            var stop = DateTime.Now;

            ProtoLog.Write(string.Format("  {0} bytes sent at {1:c}!", n, stop - start));

            ProtoLog.Write("Wait for Reply 2...");
            MemoryReader reader2 = new MemoryReader(netStream);
            var myCmdReply2 = reader2.ReadStruct<MyCmdReply>(out var replyBytes2, out var crcValue2);
            ProtoLog.Write(string.Format("Received {0} bytes '{1}'", replyBytes2.Length, Encoding.Default.GetString(replyBytes2)));
            if (myCmdReply2.Uid != cmdData.Uid || myCmdReply2.Reply != cmdData.Cmd || myCmdReply2.Ack != (uint)MyCmdAck.SUCCESS)
            {
                ProtoLog.Error(string.Format("Reply error! Code=0x{0:X}, Ack=0x{1:X}", myCmdReply2.Reply, myCmdReply2.Ack));
                return -1;
            }

            if (myCmdReply2.Crc != crcValue2)
            {
                ProtoLog.Error(string.Format("Reply CRC error! CRC=0x{0:X} but expected 0x{1:X}", myCmdReply2.Crc, crcValue2));
                return -1;
            }

            ProtoLog.Info("  OK!");

            return 0;
        }

        /// <summary>
        /// Asks the device for a file by path with command 0xA55B and saves it locally. The reply
        /// gives the size, the bytes follow, then this client sends an ack and waits for a final
        /// reply.
        /// </summary>
        public int ReceiveFile(string file)
        {
            var filepath = file.Trim();
            ProtoLog.Info(string.Format("Start file receiving '{0}'...", filepath));

            // The trimmed path, exactly as given, goes into FileName. FileLength 0 in the request;
            // the real size comes back in the reply.
            MyReadFileCmd cmdData = new MyReadFileCmd
                {
                    Uid = (uint) ClientUid,
                    Cmd = 0xA55Bu,
                    FileLength = 0,
                    FileNameLength = 80u,
                    FileName = filepath
                }
                ;

            ProtoLog.Write(string.Format("Send CMD=0x{0:X}", cmdData.Cmd));
            MemoryWriter writer = new MemoryWriter(netStream);
            var writeBytes = writer.WriteStruct(cmdData);
            ProtoLog.Write(string.Format("  {0} bytes sent!", writeBytes));

            ProtoLog.Write("Wait for Reply...");
            MemoryReader reader = new MemoryReader(netStream);
            // The first reply has the MyReadFileCmdReply layout, which carries FileLength.
            // crcValue still covers only the bytes before its Crc field.
            var myCmdReply = reader.ReadStruct<MyReadFileCmdReply>(out var replyBytes, out var crcValue);
            ProtoLog.Write(string.Format("Received {0} bytes '{1}'", replyBytes.Length, Encoding.Default.GetString(replyBytes)));
            if (myCmdReply.Uid != cmdData.Uid || myCmdReply.Reply != cmdData.Cmd || myCmdReply.Ack != 0x5AA5u)
            {
                ProtoLog.Error(string.Format("Reply error! Code=0x{0:X}, Ack=0x{1:X}", myCmdReply.Reply, myCmdReply.Ack));
                return -1;
            }

            if (myCmdReply.Crc != crcValue)
            {
                ProtoLog.Error(string.Format("Reply CRC error! CRC=0x{0:X} but expected 0x{1:X}", myCmdReply.Crc, crcValue));
                return -1;
            }

            cmdData.FileLength = myCmdReply.FileLength;

            // Files are saved in a folder relative to the current directory, which is created on
            // first use. Only the file-name part of the requested path is kept, and
            // FileMode.Create overwrites any file of that name.
            string savedir = "Received Files";
            if (!Directory.Exists(savedir))
                Directory.CreateDirectory(savedir);

            filepath = Path.Combine(savedir, Path.GetFileName(filepath));
            filepath = Path.GetFullPath(filepath);

            using (FileStream fs = new FileStream(filepath, FileMode.Create, FileAccess.Write))
            {
                var start = DateTime.Now;
                ProtoLog.Write(string.Format("Receive file {0}, Length={1} bytes", cmdData.FileName, cmdData.FileLength));
                var total = (int) cmdData.FileLength;
                var buf = new byte[256];
                int count = 0, n = 0;
                // Stops once the announced length has arrived or the stream ends. Each Read may
                // return fewer than 256 bytes, and count is exactly what was written to the file.
                while (total > 0 && (count = netStream.Read(buf, 0, buf.Length)) > 0)
                {
                    fs.Write(buf, 0, count);
                    total -= count;
                    n += count;
                }

                ProtoLog.Write(" OK!");
                var stop = DateTime.Now;
                ProtoLog.Write(string.Format("  {0} bytes received at {1:c}!", n, stop - start));
            }

            // reply ack
            MyCmdReply ackCmd = new MyCmdReply {Reply = 0xA55Bu, Ack = 0x5AA5u};

            // WriteStruct fills this ack's Crc from its first 12 bytes before sending it.
            ProtoLog.Write(string.Format("Send Ack=0x{0:X}", ackCmd.Ack));
            MemoryWriter writer2 = new MemoryWriter(netStream);
            var writeBytes2 = writer2.WriteStruct(ackCmd);
            ProtoLog.Write(string.Format("  {0} bytes sent!", writeBytes2));

            ProtoLog.Write("Wait for Reply 2...");
            MemoryReader reader2 = new MemoryReader(netStream);
            var myCmdReply2 = reader2.ReadStruct<MyCmdReply>(out var replyBytes2, out var crcValue2);
            ProtoLog.Write(string.Format("Received {0} bytes '{1}'", replyBytes2.Length, Encoding.Default.GetString(replyBytes2)));
            // The final reply is matched against the original command code 0xA55B and must carry
            // MyCmdAck.SUCCESS.
            if (myCmdReply2.Uid != cmdData.Uid || myCmdReply2.Reply != cmdData.Cmd || myCmdReply2.Ack != (uint)MyCmdAck.SUCCESS)
            {
                ProtoLog.Error(string.Format("Reply error! Code=0x{0:X}, Ack=0x{1:X}", myCmdReply2.Reply, myCmdReply2.Ack));
                return -1;
            }

            if (myCmdReply2.Crc != crcValue2)
            {
                ProtoLog.Error(string.Format("Reply CRC error! CRC=0x{0:X} but expected 0x{1:X}", myCmdReply2.Crc, crcValue2));
                return -1;
            }

            ProtoLog.Info("  OK!");

            return 0;
        }

        /// <summary>
        /// Reads length bytes for address into data with command 0xBB02, then sends an ack and
        /// waits for a final reply.
        /// </summary>
        public int ReadData(byte[] data, int address, int length)
        {
            ProtoLog.Info(string.Format("Start receiving data block...", address, length));

            MyReadDataCmd cmdData = new MyReadDataCmd
            {
                Uid = (uint) ClientUid,
                Cmd = 0xBB02u,
                BaseAddress = (uint) address,
                BlockLength = (uint) length
            };

            ProtoLog.Write(string.Format("Send CMD=0x{0:X}", cmdData.Cmd));
            MemoryWriter writer = new MemoryWriter(netStream);
            var writeBytes = writer.WriteStruct(cmdData);
            ProtoLog.Write(string.Format("  {0} bytes sent!", writeBytes));

            ProtoLog.Write("Wait for Reply...");
            MemoryReader reader = new MemoryReader(netStream);
            var myCmdReply = reader.ReadStruct<MyCmdReply>(out var replyBytes, out var crcValue);
            ProtoLog.Write(string.Format("Received {0} bytes '{1}'", replyBytes.Length, Encoding.Default.GetString(replyBytes)));
            if (myCmdReply.Uid != cmdData.Uid || myCmdReply.Reply != cmdData.Cmd || myCmdReply.Ack != 0x5AA5u)
            {
                ProtoLog.Error(string.Format("Reply error! Code=0x{0:X}, Ack=0x{1:X}", myCmdReply.Reply, myCmdReply.Ack));
                return -1;
            }

            if (myCmdReply.Crc != crcValue)
            {
                ProtoLog.Error(string.Format("Reply CRC error! CRC=0x{0:X} but expected 0x{1:X}", myCmdReply.Crc, crcValue));
                return -1;
            }

            // A MemoryStream over data writes into that array and cannot grow. So data must hold
            // at least length bytes, or Write throws NotSupportedException. Bytes land from index
            // 0.
            using (Stream fs = new MemoryStream(data))
            {
                var start = DateTime.Now;
                ProtoLog.Write(string.Format("Receive data at 0x{0:X8}, Length={1} bytes", cmdData.BaseAddress, cmdData.BlockLength));
                var total = (int) cmdData.BlockLength;
                var buf = new byte[256];
                int count = 0, n = 0;
                // Ends when length bytes have arrived or the stream reports its end. n is the
                // number actually stored.
                while (total > 0 && (count = netStream.Read(buf, 0, buf.Length)) > 0)
                {
                    fs.Write(buf, 0, count);
                    total -= count;
                    n += count;
                }

                ProtoLog.Write(" OK!");
                var stop = DateTime.Now;
                ProtoLog.Write(string.Format("  {0} bytes received at {1:c}!", n, stop - start));
            }

            // reply ack
            MyCmdReply ackCmd = new MyCmdReply {Uid = (uint) ClientUid, Reply = 0xBB02u, Ack = 0x5AA5u};
            // The ack carries ClientUid, code 0xBB02 and Ack 0x5AA5. WriteStruct computes its Crc.
            ProtoLog.Write(string.Format("Send Ack=0x{0:X}", ackCmd.Ack));
            MemoryWriter writer2 = new MemoryWriter(netStream);
            var writeBytes2 = writer2.WriteStruct(ackCmd);
            ProtoLog.Write(string.Format("  {0} bytes sent!", writeBytes2));

            ProtoLog.Write("Wait for Reply 2...");
            MemoryReader reader2 = new MemoryReader(netStream);
            var myCmdReply2 = reader2.ReadStruct<MyCmdReply>(out var replyBytes2, out var crcValue2);
            ProtoLog.Write(string.Format("Received {0} bytes '{1}'", replyBytes2.Length, Encoding.Default.GetString(replyBytes2)));
            if (myCmdReply2.Uid != cmdData.Uid || myCmdReply2.Reply != cmdData.Cmd || myCmdReply2.Ack != (uint)MyCmdAck.SUCCESS)
            {
                ProtoLog.Error(string.Format("Reply error! Code=0x{0:X}, Ack=0x{1:X}", myCmdReply2.Reply, myCmdReply2.Ack));
                return -1;
            }

            if (myCmdReply2.Crc != crcValue2)
            {
                ProtoLog.Error(string.Format("Reply CRC error! CRC=0x{0:X} but expected 0x{1:X}", myCmdReply2.Crc, crcValue2));
                return -1;
            }

            ProtoLog.Info("  OK!");

            return 0;
        }
		
        /// <summary>
        /// Passes its own copy of the reference by ref, so the overload's new reply buffer reaches
        /// replyAsn1data while the caller's array keeps the sent bytes. If a -1 comes back before
        /// the reply length is known, replyAsn1data is the request array itself.
        /// </summary>
        public int ReadDataAsn1(byte[] asn1data, int address, out byte[] replyAsn1data)
        {
            var n = ReadDataAsn1(ref asn1data, address);
            replyAsn1data = asn1data;
            return n;
        }

        /// <summary>
        /// Writes the whole payload in chunks of at most 256 bytes; Math.Min keeps each read to the
        /// remaining length. For example, 600 bytes go out as 256, 256 and 88, and 600 is returned.
        /// </summary>
        private int Send(byte[] payload)
        {
            int total;
            var tempBuffer = new byte[256];
            var length = payload.Length;
            total = 0;
            int count;
            using (Stream fs = new MemoryStream(payload))
            {
                while (length > 0 && (count = fs.Read(tempBuffer, 0, Math.Min(tempBuffer.Length, length))) > 0)
                {
                    netStream.Write(tempBuffer, 0, count);
                    length -= count;
                    total += count;
                }
            }

            ProtoLog.Write(" OK!");
            return total;
        }

        /// <summary>
        /// Fills payload from index 0 up to its Length, since MemoryStream writes straight into the
        /// array. Each Read asks for no more than the remaining count, so no bytes past
        /// payload.Length are taken off the stream. The result is below payload.Length only if the
        /// stream ends early.
        /// </summary>
        private int Recv(ref byte[] payload)
        {
            var tempBuffer = new byte[256];
            var length = payload.Length;
            int total = 0, count;
            using (Stream ms = new MemoryStream(payload))
            {
                while (length > 0 && (count = netStream.Read(tempBuffer, 0, Math.Min(tempBuffer.Length, length))) > 0)
                {
                    ms.Write(tempBuffer, 0, count);
                    length -= count;
                    total += count;
                }

                ProtoLog.Write(" OK!");
            }

            return total;
        }

        /// <summary>
        /// Sends a header and then the bytes of asn1data without waiting in between. It then
        /// receives a reply header and a payload whose length the reply decides. It returns that
        /// length, or -1, and leaves asn1data pointing at the received bytes.
        /// </summary>
        public int ReadDataAsn1(ref byte[] asn1data, int address)
        {
            int bufSize = asn1data.Length;
            const uint evid = 0xBA02u;
            ProtoLog.Info(string.Format("Start ReadDataAsn1...", address, bufSize));

            // Here Crc is the hash of the whole payload, not of the header. WriteStruct is called
            // with updateCrc false so it keeps that value.
            MyReadDataCmd cmdData = new MyReadDataCmd
                {
                    Uid = (uint) ClientUid,
                    Cmd = evid,
                    BaseAddress = (uint) address,
                    BlockLength = (uint) bufSize,
                    Crc = (uint) CmdCrcHelper.GetCrc(asn1data, asn1data.Length)
                }
                ;

            ProtoLog.Write(string.Format("Send CMD=0x{0:X}", cmdData.Cmd));
            MemoryWriter writer = new MemoryWriter(netStream);
            var writeBytes = writer.WriteStruct(cmdData, false);
            ProtoLog.Write(string.Format("  {0} bytes sent!", writeBytes));

            // send asn data...
            var start1 = DateTime.Now;
            ProtoLog.Write(string.Format("Sending ASN1 data at 0x{0:X8}, Length={1} bytes", cmdData.BaseAddress, cmdData.BlockLength));

            var n = Send(asn1data);
            var stop1 = DateTime.Now;

            ProtoLog.Write(string.Format("  {0} bytes sent at {1:c}!", n, stop1 - start1));


            var data = asn1data;
            int length = (int) cmdData.BlockLength;

            ProtoLog.Write("Wait for Reply...");
            MemoryReader reader = new MemoryReader(netStream);
            // The header hash crcValue is not compared here. The reply's Crc field is instead
            // checked against the payload received below.
            var myCmdReply = reader.ReadStruct<MyReadAsn1CmdReply>(out var replyBytes, out var crcValue);
            ProtoLog.Write(string.Format("Received {0} bytes '{1}'", replyBytes.Length, Encoding.Default.GetString(replyBytes)));
            if (myCmdReply.Uid != cmdData.Uid || myCmdReply.Reply != cmdData.Cmd)
            {
                ProtoLog.Error(string.Format("Reply error! Code=0x{0:X}, Uid=0x{1:X}", myCmdReply.Reply, myCmdReply.Uid));
                return -1;
            }

            // A different Ack only produces a warning, and the exchange goes on.
            if (myCmdReply.Ack != 0x5AA5u)
            {
                ProtoLog.Warning(string.Format("Reply Ack=0x{0:X}", myCmdReply.Ack));
            }

            // Asn1Length is cast to int below, so values above int.MaxValue are rejected first.
            if (myCmdReply.Asn1Length < 0 || myCmdReply.Asn1Length > int.MaxValue)
            {
                ProtoLog.Error(string.Format("Reply error! Invalid ASN1 length {0}", myCmdReply.Asn1Length));
                return -1;
            }

            length = (int) myCmdReply.Asn1Length;

            int replyCRC = (int) myCmdReply.Crc;

            // The ref parameter now points at a fresh array sized to the reply, so the request
            // buffer is never overwritten. A length of 0 gives an empty array, and Recv then reads
            // nothing.
            data = new byte[length];
            asn1data = data;

            var start = DateTime.Now;
            ProtoLog.Write(string.Format("Receive ASN1 data at 0x{0:X8}, Length={1} bytes", cmdData.BaseAddress, length));

            var n2 = Recv(ref data);
            var stop = DateTime.Now;
            ProtoLog.Write(string.Format("  {0} bytes received at {1:c}!", n2, stop - start));

            // Hashes only the n2 bytes that actually arrived. A mismatch is only a warning, and
            // the method still returns the announced length rather than n2.
            var crc1 = CmdCrcHelper.GetCrc(data, n2);
            if (replyCRC != crc1)
            {
                ProtoLog.Warning(string.Format("Reply CRC=0x{0:X} but expected 0x{1:X}", replyCRC, crc1));
            }

            ProtoLog.Info("  OK!");
            return length;
        }

        /// <summary>
        /// Sends one control command and reads a single reply, with no payload. Returns 0 on
        /// success and -1 on a mismatch.
        /// </summary>
        public int ControlCmd(string command)
        {
            ProtoLog.Info(string.Format("Start sending a control command '{0}'...", command));
            MyControlCmd cmdData = default;
            // Matching ignores case through ToUpper. STOP, START and RESET all use Cmd 0xAA00 and
            // differ only in their MyCmdAction value.
            switch (command.ToUpper())
            {
                case "STOP":
                    cmdData = new MyControlCmd
                        {
                            Uid = (uint) ClientUid,
                            Cmd = 0xAA00u,
                            Action = (uint)MyCmdAction.DAEMON_CONTROL_STOP
                        }
                        ;
                    break;
                case "START":
                    cmdData = new MyControlCmd
                        {
                            Uid = (uint) ClientUid,
                            Cmd = 0xAA00u,
                            Action = (uint)MyCmdAction.DAEMON_CONTROL_START
                        }
                        ;
                    break;
                case "RESET":
                    cmdData = new MyControlCmd
                        {
                            Uid = (uint) ClientUid,
                            Cmd = 0xAA00u,
                            Action = (uint)MyCmdAction.DAEMON_CONTROL_RESET
                        }
                        ;
                    break;
            }

            ProtoLog.Write(string.Format("Send CMD=0X{0:X}", cmdData.Cmd));

            MemoryWriter writer = new MemoryWriter(netStream);
            var writeBytes = writer.WriteStruct(cmdData);
            ProtoLog.Write(string.Format("  {0} bytes sent!", writeBytes));

            // Control commands have no first reply. The single reply must echo Uid and 0xAA00 and
            // carry MyCmdAck.SUCCESS.
            ProtoLog.Write("Wait for Reply 2...");
            MemoryReader reader2 = new MemoryReader(netStream);
            var myCmdReply2 = reader2.ReadStruct<MyCmdReply>(out var replyBytes2, out var crcValue2);
            ProtoLog.Write(string.Format("Received {0} bytes '{1}'", replyBytes2.Length, Encoding.Default.GetString(replyBytes2)));
            if (myCmdReply2.Uid != cmdData.Uid || myCmdReply2.Reply != cmdData.Cmd || myCmdReply2.Ack != (uint)MyCmdAck.SUCCESS)
            {
                ProtoLog.Error(string.Format("Reply error! Code=0x{0:X}, Ack=0x{1:X}", myCmdReply2.Reply, myCmdReply2.Ack));
                return -1;
            }

            if (myCmdReply2.Crc != crcValue2)
            {
                ProtoLog.Error(string.Format("Reply CRC error! CRC=0x{0:X} but expected 0x{1:X}", myCmdReply2.Crc, crcValue2));
                return -1;
            }

            ProtoLog.Info("  OK!");

            return 0;
        }
    }
}
