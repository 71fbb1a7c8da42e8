/*
 * Drives the TCP blocks of PILOT_MT_LIB as a task would, by calling __Process repeatedly, against
 * TcpClient and TcpListener peers on the loopback address. HOST, and the PORT of servers and
 * clients, are zero-terminated ASCII bytes, while TCP_CONNECT takes PORT as a number. StepUntil
 * bounds every wait at 10 s. StartServer, Answer and ReadExactly build the request-and-reply
 * exchange most tests share, with TCP_READ and TCP_WRITE tied to a server through its ID. One test
 * runs in its own AppDomain so the library's static state starts fresh.
 */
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
        /// <summary>
        /// Binding port 0 lets the OS pick a free port. The listener is stopped at once so the
        /// block under test can bind that port.
        /// </summary>
        static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// Checks done before each step and steps every 20 ms for at most 10 s, then asserts done.
        /// A block that never finishes therefore fails the test instead of hanging it.
        /// </summary>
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

        /// <summary>
        /// Starts a TCP_SERVER and gives the TCP_READ and TCP_WRITE a control program pairs with it.
        /// </summary>
        static TCP_SERVER StartServer(int port, out TCP_READ read, out TCP_WRITE write, bool echo = false)
        {
            var server = new TCP_SERVER { HOST = Encoding.ASCII.GetBytes("127.0.0.1\0"), PORT = Encoding.ASCII.GetBytes(port + "\0"), KEY_ECHO = echo };
            server.__Init();
            // The server is stepped until it reports DONE with a nonzero ID, the handle its read
            // and write blocks then take.
            StepUntil(() => server.DONE && server.ID != 0, server.__Process);
            read = new TCP_READ { EN = true, ID = server.ID };
            write = new TCP_WRITE { EN = true, ID = server.ID };
            write.__Init();
            return server;
        }

        /// <summary>
        /// One cycle of a control program that answers each request: TCP_READ, then TCP_WRITE of
        /// the answer. Returns the request read, or null when none was waiting.
        /// </summary>
        static unsafe string Answer(TCP_READ read, TCP_WRITE write, Func<string, string> answer)
        {
            // The 128-byte buffer is pinned only while __Process runs, so the block must copy the
            // request into it within that call. DONE false means nothing was waiting, and the null
            // returned keeps StepUntil going.
            var received = new byte[128];
            fixed (byte* buffer = received)
            {
                read.BUFFER = buffer;
                read.__Process();
            }
            if (!read.DONE)
                return null;
            Assert.Equal(0, read.ERROR);
            var request = Encoding.ASCII.GetString(received, 0, read.SIZE);
            var reply = Encoding.ASCII.GetBytes(answer(request));
            write.SIZE = reply.Length;
            fixed (byte* buffer = reply)
            {
                write.BUFFER = buffer;
                write.__Process();
            }
            // Overwriting the first byte after the call would turn "PING" into "XING" at the peer
            // if the block had not already taken the bytes; PingIsAnswered checks for "PING".
            reply[0] = (byte)'X'; // the block sends its own copy
            Assert.True(write.DONE);
            Assert.Equal(0, write.ERROR);
            return request;
        }

        /// <summary>
        /// Loops because one Read may return fewer bytes than asked. A 0 from a closed peer ends
        /// the loop early with what came, and the peer's ReceiveTimeout turns a stalled read into
        /// an exception.
        /// </summary>
        static string ReadExactly(TcpClient peer, int count)
        {
            var answer = new byte[count];
            int n = 0, got;
            while (n < count && (got = peer.GetStream().Read(answer, n, count - n)) > 0)
                n += got;
            return Encoding.ASCII.GetString(answer, 0, n);
        }

        /// <summary>
        /// A peer on the port sends "ping" and gets "PING" back through the program's TCP_READ and
        /// TCP_WRITE.
        /// </summary>
        static void PingIsAnswered(int port, TCP_READ read, TCP_WRITE write)
        {
            using (var peer = new TcpClient("127.0.0.1", port) { ReceiveTimeout = 10000 })
            {
                peer.GetStream().Write(Encoding.ASCII.GetBytes("ping"), 0, 4);
                string got = null;
                // Answer returns null until a cycle finds the request, then replies with it in
                // upper case.
                StepUntil(() => got != null, () => got = Answer(read, write, r => r.ToUpper()));
                Assert.Equal("PING", ReadExactly(peer, 4));
            }
        }

        [Fact]
        public void ServerAnswersEachRequestOfAConnectionThroughTcpReadAndTcpWrite()
        {
            var port = FreePort();
            StartServer(port, out var read, out var write);
            using (var peer = new TcpClient("127.0.0.1", port))
            {
                peer.ReceiveTimeout = 10000;
                // With the peer connected but nothing sent, a read must not complete and must give
                // ERROR 3.
                read.__Process();
                Assert.False(read.DONE);
                Assert.Equal(3, read.ERROR);
                // Both requests travel on the same connection, so the server must keep it open
                // after the first reply.
                foreach (var request in new[] { "ping", "again" })
                {
                    peer.GetStream().Write(Encoding.ASCII.GetBytes(request), 0, request.Length);
                    string got = null;
                    StepUntil(() => got != null, () => got = Answer(read, write, r => r.ToUpper()));
                    Assert.Equal(request, got);
                    Assert.Equal(request.ToUpper(), ReadExactly(peer, request.Length));
                }
            }
        }

        [Fact]
        public void EchoServerTakesOneClientAfterAnother()
        {
            var port = FreePort();
            // No read or write blocks run and the server is not stepped again, yet each client
            // must get its own bytes back, the second only after the first has closed.
            StartServer(port, out _, out _, echo: true);
            foreach (var request in new[] { "ab", "cd" })
                using (var peer = new TcpClient("127.0.0.1", port) { ReceiveTimeout = 5000 })
                {
                    peer.GetStream().Write(Encoding.ASCII.GetBytes(request), 0, 2);
                    Assert.Equal(request, ReadExactly(peer, 2));
                }
        }

        [Fact]
        public void ReadAndWriteFollowAChangedId()
        {
            var first = FreePort();
            var firstServer = StartServer(first, out var read, out var write);
            // Each block runs one cycle with the first server's ID before the switch, so both have
            // used that ID.
            read.__Process();
            write.__Process();
            var second = FreePort();
            var secondServer = StartServer(second, out _, out _);
            Assert.NotEqual(firstServer.ID, secondServer.ID);
            // The answer must now come through the second server, while the first one stays up.
            read.ID = write.ID = secondServer.ID;
            PingIsAnswered(second, read, write);
        }

        /// <summary>
        /// Runs in a fresh AppDomain, as the runtime runs a program: there both servers register
        /// for the first time at once. Gives what failed, or null.
        /// </summary>
        public class TwoServersInOneScan : MarshalByRefObject
        {
            /// <summary>
            /// Any exception, assertion failures included, comes back as its message, since only
            /// the string crosses back to the calling domain.
            /// </summary>
            public string Run()
            {
                try
                {
                    ServeBoth();
                    return null;
                }
                catch (Exception e)
                {
                    return e.Message;
                }
            }

            static void ServeBoth()
            {
                int[] ports = { FreePort(), FreePort() };
                var servers = new TCP_SERVER[2];
                for (int i = 0; i < 2; i++)
                {
                    servers[i] = new TCP_SERVER { HOST = Encoding.ASCII.GetBytes("127.0.0.1\0"), PORT = Encoding.ASCII.GetBytes(ports[i] + "\0") };
                    servers[i].__Init();
                }
                // Both servers are stepped in the same loop, one after the other each cycle, until
                // both are DONE with an ID.
                StepUntil(() => Array.TrueForAll(servers, s => s.DONE && s.ID != 0), () => Array.ForEach(servers, s => s.__Process()));
                for (int i = 0; i < 2; i++)
                {
                    var write = new TCP_WRITE { EN = true, ID = servers[i].ID };
                    write.__Init();
                    PingIsAnswered(ports[i], new TCP_READ { EN = true, ID = servers[i].ID }, write);
                }
                Array.ForEach(servers, s => s.__Destroy());
            }
        }

        [Fact]
        public void TwoServersStartedInTheSameScanEachAnswerThroughTheirOwnId()
        {
            // Using this domain's base directory lets the new domain load the test and library
            // assemblies.
            var domain = AppDomain.CreateDomain("TwoServersInOneScan", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory });
            try
            {
                // CreateInstanceAndUnwrap builds the object in the new domain and hands back a
                // proxy, so Run executes there; null means both servers answered.
                Assert.Null(((TwoServersInOneScan)domain.CreateInstanceAndUnwrap(typeof(TwoServersInOneScan).Assembly.FullName, typeof(TwoServersInOneScan).FullName)).Run());
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        [Fact]
        public void ServerDestroyedBeforeItsFirstClientLetsGoOfItsPort()
        {
            var port = FreePort();
            // This server is destroyed before any client connects, and a second server on the same
            // port must then bind it and answer.
            StartServer(port, out _, out _).__Destroy();
            StartServer(port, out var read, out var write);
            PingIsAnswered(port, read, write);
        }

        [Fact]
        public void RequestsThatQueueUpWaitTheirTurn()
        {
            var port = FreePort();
            StartServer(port, out var read, out var write);
            using (var peer = new TcpClient("127.0.0.1", port))
            {
                peer.ReceiveTimeout = 10000;
                // All five one-byte requests are sent 50 ms apart before any cycle runs, so they
                // wait in the connection.
                foreach (var request in new[] { "a", "b", "c", "d", "e" })
                {
                    peer.GetStream().Write(Encoding.ASCII.GetBytes(request), 0, 1);
                    Thread.Sleep(50);
                }
                var requests = "";
                // A null from Answer adds nothing to the string. TCP may merge the bytes into
                // fewer reads, so the test only requires all five, in order.
                StepUntil(() => requests.Length == 5, () => requests += Answer(read, write, r => r));
                Assert.Equal("abcde", ReadExactly(peer, 5));
            }
        }

        [Fact]
        public void ClientWithEnFalseStaysIdle()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var client = new TCP_CLIENT { EN = false, HOST = Encoding.ASCII.GetBytes("127.0.0.1\0"), PORT = Encoding.ASCII.GetBytes(((IPEndPoint)listener.LocalEndpoint).Port + "\0") };
            client.__Init();
            // With EN false, a cycle and 100 ms must leave DONE false and no connection pending at
            // the listener.
            client.__Process();
            Thread.Sleep(100);
            Assert.False(client.DONE);
            Assert.False(listener.Pending());
            listener.Stop();
        }

        [Fact]
        public unsafe void ClientKeepsTheLastReplyAfterThePeerCloses()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var client = new TCP_CLIENT { EN = true, HOST = Encoding.ASCII.GetBytes("127.0.0.1\0"), PORT = Encoding.ASCII.GetBytes(((IPEndPoint)listener.LocalEndpoint).Port + "\0"), SIZE_RECV = 16, SIZE_SEND = 300 };
            var request = new string('p', 300);
            // The 300-byte request lies in unmanaged memory from StringToHGlobalAnsi and is read
            // through DATA_SEND with SIZE_SEND 300.
            client.DATA_SEND = (byte*)System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(request);
            client.__Init();
            client.__Process();
            // A single cycle must report DONE, before the listener has even accepted the
            // connection.
            Assert.True(client.DONE);
            using (var peer = listener.AcceptTcpClient())
            {
                listener.Stop();
                peer.ReceiveTimeout = 10000;
                Assert.Equal(request, ReadExactly(peer, 300));
                peer.GetStream().Write(Encoding.ASCII.GetBytes("MOTOR-ON"), 0, 8);
                // The empty step means the client is not processed here, so DATA_RECV must fill
                // while the test only waits.
                StepUntil(() => client.DATA_RECV != null, () => { });
            }
            Thread.Sleep(2500); // the block's next receive, 2 s later, finds the peer closed
            // The reply must still be readable as its first 8 bytes after the peer has gone.
            Assert.Equal("MOTOR-ON", new string((sbyte*)client.DATA_RECV, 0, 8));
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

                var received = new byte[16];
                // The fixed block spans the stepping loop because DATA_RECV keeps the pointer
                // across cycles, and the reply lands there during a later __Process.
                fixed (byte* buffer = received)
                {
                    var receive = new TCP_RECEIVE { EN = true, ID = connect.ID, SIZE_RECV = 16, DATA_RECV = buffer };
                    receive.__Init();
                    var sw = Stopwatch.StartNew();
                    receive.__Process(); // nothing has arrived yet
                    // An empty receive must return within a second, so it does not hold up the
                    // cycle, and it must leave ERR at 0.
                    Assert.True(sw.ElapsedMilliseconds < 1000);
                    Assert.False(receive.DONE);
                    Assert.Equal(0, receive.ERR);
                    peer.GetStream().Write(Encoding.ASCII.GetBytes("world"), 0, 5);
                    StepUntil(() => receive.DONE, receive.__Process);
                }
                Assert.Equal("world", Encoding.ASCII.GetString(received, 0, 5));
            }
            connect.EN = false;
            connect.__Process();
            Assert.False(connect.DONE);
        }

        [Fact]
        public void ConnectionsGetDistinctIds()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            // The listener never accepts; each connection completes against its backlog.
            Func<TCP_CONNECT> connect = () =>
            {
                var block = new TCP_CONNECT { EN = true, HOST = Encoding.ASCII.GetBytes("127.0.0.1\0"), PORT = ((IPEndPoint)listener.LocalEndpoint).Port };
                block.__Init();
                StepUntil(() => block.DONE && block.ID != 0, block.__Process);
                return block;
            };
            var first = connect();
            var second = connect();
            // The first connection is ended before the third is made. The third's ID must differ
            // from that of the still-open second; reuse of the first's ID is not checked.
            first.EN = false;
            first.__Process();
            var third = connect();
            Assert.NotEqual(second.ID, third.ID);
            second.EN = third.EN = false;
            second.__Process();
            third.__Process();
            listener.Stop();
        }

        [Fact]
        public void ConnectToAClosedPortStaysNotDone()
        {
            // FreePort leaves nothing listening on this port, so every connection attempt is
            // refused.
            var connect = new TCP_CONNECT { EN = true, HOST = Encoding.ASCII.GetBytes("127.0.0.1\0"), PORT = FreePort() };
            connect.__Init();
            for (int i = 0; i < 5; i++)
            {
                connect.__Process();
                Thread.Sleep(50);
            }
            // After five cycles 50 ms apart the block must still be not done with ID 0, and the
            // refusal must not show in ERR.
            Assert.False(connect.DONE);
            Assert.Equal(0u, connect.ID);
            Assert.Equal(0, connect.ERR);
            connect.EN = false;
            connect.__Process();
            Assert.False(connect.DONE);
        }
    }
}
