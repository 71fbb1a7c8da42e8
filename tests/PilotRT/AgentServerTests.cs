/*
 * Runs Pilot_AgentServer on a background thread against one end of a loopback TCP connection and
 * drives it from the other end. Most tests go through MyCmdSequences; some write raw command
 * structs with MemoryWriter. Each test gets a fresh temporary directory set as
 * PilotAppLoader.Default's startup directory, so stored files and the program file land there.
 * Dispose closes the client socket, requires the server thread to finish within 5 seconds, and
 * then deletes the directory. The collection attribute keeps these tests from running alongside
 * the other tests that change the shared loader.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using PILOT_RT;
using PilotProtoLib;
using Xunit;
using MemoryReader = PilotProtoLib.MemoryReader;
using MemoryWriter = PilotProtoLib.MemoryWriter;

namespace Pilot.Tests.PilotRT
{
    /// <summary>
    /// Pilot_AgentServer serving a MyCmdSequences client over a loopback socket.
    /// </summary>
    [Collection("PilotAppLoader")]
    public class AgentServerTests : IDisposable
    {
        readonly string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        readonly TcpClient tcp;
        readonly Thread serverThread;
        readonly MyCmdSequences client;

        public AgentServerTests()
        {
            Directory.CreateDirectory(dir);
            PilotAppLoader.Default.StartupDir = dir;
            PilotAppLoader.Default.StartupPath = Path.Combine(dir, "Pilot_App.dll");
            // Port 0 lets the system pick a free port. The listener accepts exactly one connection
            // and stops, so the server side is a single socket.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            tcp = new TcpClient();
            tcp.Connect(IPAddress.Loopback, ((IPEndPoint)listener.LocalEndpoint).Port);
            var accepted = listener.AcceptTcpClient();
            listener.Stop();
            // The server thread owns the accepted socket and closes it when Run returns.
            serverThread = new Thread(() => { new Pilot_AgentServer(accepted.GetStream()).Run(); accepted.Close(); });
            serverThread.Start();
            // A 10-second receive timeout makes a silent server fail the test instead of hanging
            // it.
            tcp.ReceiveTimeout = 10000;
            client = new MyCmdSequences(tcp.GetStream());
        }

        public void Dispose()
        {
            tcp.Close();
            Assert.True(serverThread.Join(5000));
            Directory.Delete(dir, true);
        }

        string LocalFile(string name, byte[] content)
        {
            // Source files go to the temp root rather than dir, so the stored copy in dir is a
            // separate file from the original.
            var path = Path.Combine(Path.GetTempPath(), name);
            File.WriteAllBytes(path, content);
            return path;
        }

        [Fact]
        public void SendFileStoresItAndReceiveFileReturnsIt()
        {
            var content = Enumerable.Range(0, 1000).Select(i => (byte)i).ToArray();
            Assert.Equal(0, client.SendFile(LocalFile("agent-test.bin", content)));
            Assert.Equal(content, File.ReadAllBytes(Path.Combine(dir, "agent-test.bin")));

            // ReceiveFile writes into a Received Files folder relative to the current directory.
            // The old copy is deleted first so the comparison reads this run's download.
            File.Delete(Path.Combine("Received Files", "agent-test.bin"));
            Assert.Equal(0, client.ReceiveFile(Path.Combine(dir, "agent-test.bin")));
            Assert.Equal(content, File.ReadAllBytes(Path.Combine("Received Files", "agent-test.bin")));
        }

        [Fact]
        public void SendFileTakesOnlyItsLengthAndTheNextCommandIsServed()
        {
            var stream = tcp.GetStream();
            var reader = new MemoryReader(stream);
            // The struct announces a 300-byte file, and the reply is read before any file data is
            // sent.
            new MemoryWriter(stream).WriteStruct(new MyReadFileCmd { Uid = 1, Cmd = 0xA55Au, FileLength = 300, FileNameLength = 80u, FileName = "cut.bin" });
            Assert.Equal(0x5AA5u, reader.ReadStruct<MyCmdReply>().Ack);
            // The 300 file bytes and the next command go out in one write. The server therefore
            // has to stop after exactly FileLength bytes and parse the rest as a new command.
            var data = new MemoryStream();
            data.Write(new byte[300], 0, 300);
            new MemoryWriter(data).WriteStruct(new MyControlCmd { Uid = 1, Cmd = 0xAA00u, Action = 0xAA02u });
            stream.Write(data.ToArray(), 0, (int)data.Length);
            // The first reply answers the file transfer and the second answers the control
            // command.
            Assert.Equal(0xABBAu, reader.ReadStruct<MyCmdReply>().Ack);
            Assert.Equal(0xAA00u, reader.ReadStruct<MyCmdReply>().Reply);
            Assert.Equal(300, new FileInfo(Path.Combine(dir, "cut.bin")).Length);
            // A 3-byte buffer is too short for a reply, so ReadStruct throws EndOfStreamException
            // instead of returning a partial struct.
            Assert.Throws<EndOfStreamException>(() => new MemoryReader(new byte[3]).ReadStruct<MyCmdReply>());
        }

        [Fact]
        public void SendHexWritesTheProgramFileWhole()
        {
            // A 600-byte upload followed by a 3-byte one must leave exactly 3 bytes, which shows
            // the program file is replaced rather than overwritten in place.
            Assert.Equal(0, client.SendHex(LocalFile("long.hex", new byte[600]), 0));
            Assert.Equal(0, client.SendHex(LocalFile("short.hex", new byte[] { 1, 2, 3 }), 0));
            Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(PilotAppLoader.Default.StartupPath));
        }

        [Fact]
        public void WriteDataAndReadDataMoveABlock()
        {
            // 300 zero bytes written at 0x100 are read back into a buffer prefilled with 0xFF, so
            // any byte that was not transferred would still be 0xFF.
            Assert.Equal(0, client.WriteData(new byte[300], 0x100, 300));
            var block = Enumerable.Repeat((byte)0xFF, 300).ToArray();
            Assert.Equal(0, client.ReadData(block, 0x100, 300));
            Assert.All(block, b => Assert.Equal(0, b));
        }

        [Fact]
        public void ReadDataAsn1ReturnsTheNodeItWasSent()
        {
            // SEQUENCE { INTEGER 5, [1] OCTET STRING "AB" }
            var ber = new byte[] { 0x30, 0x07, 0x02, 0x01, 0x05, 0x81, 0x02, 0x41, 0x42 };
            // The return value is the reply length, 9 bytes, the same as the request.
            Assert.Equal(ber.Length, client.ReadDataAsn1(ber, 0, out var reply));
            Assert.Equal(ber, reply);
        }

        [Fact]
        public void ControlCmdStopIsAnswered()
        {
            Assert.Equal(0, client.ControlCmd("STOP"));
        }

        [Fact]
        public void BadCrcUnknownCommandAndMissingFileAreRefusedAndTheServerGoesOn()
        {
            var writer = new MemoryWriter(tcp.GetStream());
            writer.WriteStruct(new MyControlCmd { Cmd = 0xAA00u, Action = 0xAA02u, Crc = 1 }, false);
            // The reply is read raw so its Ack can be compared with CRC_ERROR; the connection
            // stays open for the commands that follow.
            var reply = new MemoryReader(tcp.GetStream()).ReadStruct<MyCmdReply>();
            Assert.Equal((uint)MyCmdAck.CRC_ERROR, reply.Ack);

            // An unknown command and a missing file both return -1. The STOP that follows still
            // gets 0, showing the server kept serving after all three failures.
            Assert.Equal(-1, client.ControlCmd("PAUSE"));
            Assert.Equal(-1, client.ReceiveFile("missing.bin"));
            Assert.Equal(0, client.ControlCmd("STOP"));
        }
    }
}
