/*
 * Server-side TCP state plus the static socket helpers used by the client blocks. An instance
 * holds a listen socket and two 3-slot queues. The caller must assign listenSocket from
 * GetListenSocket before StartSocket binds and listens, and Stop closes it. Close, Send, Receive
 * and ConfigureSocket are static and are used by TCP_CLIENT, TCP_CONNECT, TCP_SEND and TCP_RECEIVE
 * on connected sockets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Diagnostics;

namespace PILOT_MT_LIB
{
    public class TCPServer : BaseTCP
    {
        // конструктор
        public TCPServer()
        {

        }
        public Socket listenSocket;
        public Queue inQueue;
        public Queue outQueue;
        public System.Threading.Semaphore wait;
        /// <summary>
        /// A null host becomes 127.0.0.1. Ports 1..65534 are kept, and anything else (0, negatives,
        /// 65535 and up) becomes 2404.
        /// </summary>
        public TCPServer(String host, int port)
        {
            this.host = (host == null ? DefaultHost : host);
            if (port > 0 && port < 65535)
            {
                this.port = port;
            }
            else
            {
                this.port = DefaultPort;
            }

            QueueInit();

            // Logs the arguments as passed, so a null host or a rejected port appears as given,
            // not as the stored default.
            Trace.WriteLine(String.Format("\nInitialize the server {0}:{1}", host, port));
        }
        /// <summary>
        /// With length 3, each queue has room for 2 items.
        /// </summary>
        public void QueueInit()
        {
            inQueue = new Queue(3, "InQueue");
            outQueue = new Queue(3, "OutQueue");

            inQueue.timeout = 1000;
            outQueue.timeout = 1000;
        }
        // создание сокета для входящих соединений
        public System.Net.Sockets.Socket GetListenSocket()
        {
            //установка комфигурации сокета для входящих соединений
            System.Net.Sockets.Socket listenSocket;
            // Returns a new IPv4 stream socket without storing it in the listenSocket field.
            listenSocket = new System.Net.Sockets.Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            Trace.WriteLine(String.Format("\n[{0}]Create a SOCKET for incoming connections", listenSocket.Handle.ToInt32()));
            return listenSocket;
        }
        public bool StartSocket()
        {
            // получить Ip адрес и создать структуру сетевого окончани[
            IPAddress address;
            // A host that is not a literal IP address falls back to loopback, and host is
            // rewritten to match.
            if (!IPAddress.TryParse(this.host, out address))
            {
                address = IPAddress.Loopback;
                this.host = address.ToString();
                Trace.WriteLine(String.Format("\nResolve the server address and port"));
            };
            var ipEndPoint = new IPEndPoint(address, this.port);
            // привязать слушающий сокет к конечной точке
            try
            {
                Trace.WriteLine(String.Format("\nBind the TCP listening socket"));
                // listenSocket must already be assigned from GetListenSocket.
                listenSocket.Bind(ipEndPoint);
            }
            catch (System.Exception er)
            {
                Trace.WriteLine("\nBind failed with error: " + er.Message);
                return false;
            }
            //перевод сокета в режим прослушивания
            try
            {
                Trace.WriteLine(String.Format("\nListen the TCP socket"));
                // Allows up to 10 pending connections in the backlog.
                listenSocket.Listen(10);
            }
            catch (System.Exception er)
            {
                Trace.WriteLine("\nlisten failed with error:" + er.Message);
                return false;
            }

            return true;
        }


        public void Stop()
        {
            try
            {
                listenSocket.Close();
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// prevod socket to close
        /// </summary>
        /// <param name="socket">open socket</param>
        /// <param name="errorCode">if >0 - show Error codes</param>
        public static void Close(Socket socket, SocketError errorCode, SocketShutdown shutdown, bool onlyshutdown = false)
        {
            // A null socket is ignored.
            if (socket is null) return;
            // An unconnected socket is neither shut down nor closed here.
            if (!(socket.Connected))
            {
                Trace.WriteLine(String.Format("[{0}]socket not connected\n", socket.Handle.ToInt32()));
                return;
            }
            // A non-success code is only logged. It does not change what happens next.
            if (errorCode != SocketError.Success)
            {
                Trace.WriteLine(String.Format("receive failed with error {0}\n", errorCode));
            }
            // Because of the finally block, Close and Dispose run even when Shutdown throws,
            // though the exception still reaches the caller. With onlyshutdown set, the socket
            // stays open after Shutdown.
            try
            {
                socket.Shutdown(shutdown);
                Trace.WriteLine(String.Format($"shutdown connection\n"));
            }
            finally
            {
                if (!onlyshutdown)
                {
                    socket.Close();
                    socket.Dispose();
                    Trace.WriteLine(String.Format("clientSocket close\n"));
                }
            }
        }
        /// <summary>
        /// Returns the number of bytes sent. This overload reports socket errors through cret
        /// instead of throwing, and cret is discarded, so a failed send shows up as a return of 0.
        /// </summary>
        public static int Send(Socket socket, byte[] rembuf, int length) => socket.Send(rembuf, 0, length, SocketFlags.None, out System.Net.Sockets.SocketError cret);
        /// <summary>
        /// Performs one Receive of at most min(512, length) bytes into a buffer of length bytes and
        /// reports the bytes read, e.g. 10 bytes received with length 100 gives 10. Returns 0 on
        /// close.
        /// </summary>
        public static int Receive(Socket socket, out byte[] buffer, int length)
        {
            // cret is filled by the receive call but is not returned to the caller.
            var cret = System.Net.Sockets.SocketError.Success;
            var message = new byte[length];
            int bytesRead = 0;
            int Rret = 0;

            using (System.IO.Stream inputStream = new System.IO.MemoryStream(message))
            {
                // With length 0 the loop does not run and 0 is returned, which callers treat as a
                // closed peer.
                int size = length;
                while (size > 0 && (Rret = socket.Receive(message, bytesRead, Math.Min(512, length), SocketFlags.None, out cret)) > 0)
                {
                    // write from message to inputstream
                    inputStream.Write(message, bytesRead, Rret);
                    size -= Rret;
                    bytesRead += Rret;
                    break;
                }
            }

            buffer = message;

            return bytesRead;
        }
        /// <summary>
        /// Sets linger 10 s on close, Nagle off, 8192-byte buffers, receive timeout 7 s, send
        /// timeout 5 s and a TTL of 42 hops.
        /// </summary>
        public static void ConfigureSocket(Socket tcpSocket)
        {
            tcpSocket.LingerState = new LingerOption(enable: true, seconds: 10);
            tcpSocket.NoDelay = true;
            tcpSocket.ReceiveBufferSize = 8192;
            tcpSocket.ReceiveTimeout = 7000;
            tcpSocket.SendBufferSize = 8192;
            tcpSocket.SendTimeout = 5000;
            tcpSocket.Ttl = (short)42;
        }


    }
}
