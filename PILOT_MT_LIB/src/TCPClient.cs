/*
 * TCP client endpoint built from a host and port. Connect keeps retrying until a connection is up
 * and stores the socket in the inherited Socket field. TcpConnect makes a single attempt and
 * reports the result through its return value and out parameter.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Diagnostics;

namespace PILOT_MT_LIB
{
    public class TCPClient : BaseTCP
    {
        public TCPClient()
        { }

        public TCPClient(string address, int port)
        {
            this.host = address;
            this.port = port;
        }

        static System.Threading.Semaphore wait;



        /// <summary>
        /// Retries every 100 ms until the connect succeeds, blocking the calling thread; a host
        /// that does not parse as an IP address loops forever as well. priv is unused.
        /// </summary>
        public System.Net.Sockets.Socket Connect(TCP_CLIENT_Private priv)
        {


            IPEndPoint ipEndPoint;
            while (true)
            {
                try
                {
                    // A new socket is created on each attempt. Parse runs inside the try, so a bad
                    // host is retried like a refused connection.
                    ipEndPoint = new IPEndPoint(System.Net.IPAddress.Parse(this.host), this.port);
                    Socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                    Socket.Connect(ipEndPoint);
                    Trace.WriteLine(String.Format("[{0}]Connect to IP: {1}:{2}", Socket.Handle.ToInt32(), ipEndPoint.Address, ipEndPoint.Port));
                    break;
                }
                catch (System.Exception ex)
                {
                    Trace.WriteLine(ex.Message);
                    // The ?. covers the first pass, where Parse can throw before any socket
                    // exists. On later passes it closes the previous attempt's socket before the
                    // retry.
                    Socket?.Close();
                    System.Threading.Thread.Sleep(100);
                    continue;
                }


            }

            return Socket;
        }
        /// <summary>
        /// One attempt only: the inherited Socket field is not touched. On failure the message goes
        /// to the console and socket is null.
        /// </summary>
        public bool TcpConnect(TCP_CLIENT_Private priv, out Socket socket)
        {
            try
            {
                var ipEndPoint = new IPEndPoint(System.Net.IPAddress.Parse(this.host), this.port);
                socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                socket.Connect(ipEndPoint);
            }
            catch (System.Exception ex)
            {
                Console.WriteLine(ex.Message);
                socket = null;
                return false;
            }

            return true;
        }
    }
}
