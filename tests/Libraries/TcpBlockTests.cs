using System;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using PILOT_MT_LIB;
using Xunit;

namespace Pilot.Tests.Libraries
{
    /// <summary>
    /// The TCP blocks stepped as a task steps them, talking to a peer on 127.0.0.1.
    /// </summary>
    public class TcpBlockTests
    {
        static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        static void StepUntil(Func<bool> done, Action step)
        {
            var sw = Stopwatch.StartNew();
            while (!done() && sw.ElapsedMilliseconds < 10000)
            {
                step();
                Thread.Sleep(20);
            }
            Assert.True(done());
        }

        [Fact]
        public unsafe void ServerHandsReceivedBytesToTcpReadAndSendsWhatTcpWriteGives()
        {
            var port = FreePort();
            var server = new TCP_SERVER { HOST = Encoding.ASCII.GetBytes("127.0.0.1\0"), PORT = Encoding.ASCII.GetBytes(port + "\0") };
            server.__Init();
            StepUntil(() => server.DONE && server.ID != 0, server.__Process);

            using (var peer = new TcpClient("127.0.0.1", port))
            {
                peer.ReceiveTimeout = 10000;
                peer.GetStream().Write(Encoding.ASCII.GetBytes("ping"), 0, 4);

                var received = new byte[16];
                var read = new TCP_READ { EN = true, ID = server.ID };
                fixed (byte* buffer = received)
                {
                    read.BUFFER = buffer;
                    StepUntil(() => read.DONE, read.__Process);
                }
                Assert.Equal(4, read.SIZE);
                Assert.Equal("ping", Encoding.ASCII.GetString(received, 0, read.SIZE));

                var write = new TCP_WRITE { EN = true, ID = server.ID, SIZE = 4 };
                write.__Init();
                var reply = Encoding.ASCII.GetBytes("pong");
                fixed (byte* buffer = reply)
                {
                    write.BUFFER = buffer;
                    write.__Process();
                }
                reply[0] = (byte)'X'; // the block sends its own copy
                Assert.True(write.DONE);

                var answer = new byte[4];
                var n = 0;
                while (n < 4 && (read.SIZE = peer.GetStream().Read(answer, n, 4 - n)) > 0)
                    n += read.SIZE;
                Assert.Equal("pong", Encoding.ASCII.GetString(answer));
            }
        }

        [Fact]
        public unsafe void ConnectSendAndReceiveExchangeBytesWithAPeer()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var connect = new TCP_CONNECT { EN = true, HOST = Encoding.ASCII.GetBytes("127.0.0.1\0"), PORT = ((IPEndPoint)listener.LocalEndpoint).Port };
            connect.__Init();
            StepUntil(() => connect.DONE && connect.ID != 0, connect.__Process);
            using (var peer = listener.AcceptTcpClient())
            {
                listener.Stop();
                var send = new TCP_SEND { EN = true, ID = connect.ID, SIZE_SEND = 5 };
                send.__Init();
                fixed (byte* data = Encoding.ASCII.GetBytes("hello"))
                {
                    send.DATA_SEND = data;
                    send.__Process();
                }
                Assert.True(send.DONE);
                var got = new byte[5];
                Assert.Equal(5, peer.GetStream().Read(got, 0, 5));
                Assert.Equal("hello", Encoding.ASCII.GetString(got));

                peer.GetStream().Write(Encoding.ASCII.GetBytes("world"), 0, 5);
                var receive = new TCP_RECEIVE { EN = true, ID = connect.ID, SIZE_RECV = 16 };
                receive.__Init();
                receive.__Process();
                Assert.True(receive.DONE);
                Assert.Equal("world", new string((sbyte*)receive.DATA_RECV, 0, 5));
            }
            connect.EN = false;
            connect.__Process();
            Assert.False(connect.DONE);
        }

        [Fact]
        public void ConnectToAClosedPortStaysNotDone()
        {
            var connect = new TCP_CONNECT { EN = true, HOST = Encoding.ASCII.GetBytes("127.0.0.1\0"), PORT = FreePort() };
            connect.__Init();
            for (int i = 0; i < 5; i++)
            {
                connect.__Process();
                Thread.Sleep(50);
            }
            Assert.False(connect.DONE);
            Assert.Equal(0u, connect.ID);
            Assert.Equal(0, connect.ERR);
            connect.EN = false;
            connect.__Process();
            Assert.False(connect.DONE);
        }
    }
}
