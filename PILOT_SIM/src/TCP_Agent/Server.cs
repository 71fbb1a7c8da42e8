/*
 * Accepts loopback TCP clients on a background thread and gives each accepted client its own
 * background thread running a ClientConnection. The connections list is shared by the accept
 * thread, the connection threads and Stop, and every access locks on the list itself. Start must
 * be called before Stop, because Stop uses the listener and thread that Start creates. Callers can
 * set an optional request filter and an optional lifecycle event callback.
 */
using PilotProtoLib;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace TCP_Agent
{
    public class Server
    {
        public const string DefaultHost = "127.0.0.1";
        public const int DefaultPort = 60065;

        public int MaxConnections = 10;
        public string PlatformName;
        public int PlatformUid;

        private readonly List<ClientConnection> connections = new List<ClientConnection>();
        private TcpListener listener;
        private Thread acceptThread;
        private ConnectionRequestHandler requestHandler;
        private object requestParameter;
        private ConnectionEventHandler eventHandler;
        private object eventParameter;

        public void Start()
        {
            listener = new TcpListener(IPAddress.Parse(DefaultHost), DefaultPort);
            listener.Start();
            // Background threads do not keep the process alive once Main returns.
            acceptThread = new Thread(AcceptLoop) { IsBackground = true, Name = "TCP_Agent" };
            acceptThread.Start();
        }

        public void Stop()
        {
            // Stopping the listener makes the blocked AcceptTcpClient throw, which ends
            // AcceptLoop; Join then waits for that exit.
            listener.Stop();
            acceptThread.Join();
            lock (connections)
                foreach (var connection in connections.ToList())
                    connection.Close();
        }

        private void AcceptLoop()
        {
            while (true)
            {
                TcpClient tcp;
                try
                {
                    tcp = listener.AcceptTcpClient();
                }
                catch (Exception e) when (e is SocketException || e is ObjectDisposedException || e is InvalidOperationException)
                {
                    return; // stopped
                }

                var address = ((IPEndPoint)tcp.Client.RemoteEndPoint).Address;
                // With the default of 10 open, an 11th client is accepted at the TCP level, logged
                // and closed at once. Only this thread adds to the list, so the count can only
                // drop between this check and the Add, and the limit holds.
                if (OpenConnections >= MaxConnections)
                {
                    ServerLogger.GetDefaultLogger().Warning("Connection from {0} refused: {1} connections open.", address, OpenConnections);
                    tcp.Close();
                    continue;
                }
                // A null handler accepts every client; a handler returning false gets the socket
                // closed without raising any event.
                if (requestHandler != null && !requestHandler(requestParameter, address))
                {
                    tcp.Close();
                    continue;
                }

                var connection = new ClientConnection(this, tcp);
                lock (connections)
                    connections.Add(connection);
                OnConnectionEvent(connection, ClientConnectionEvent.OPENED);
                new Thread(connection.Run) { IsBackground = true, Name = connection.RemoteEndpoint.ToString() }.Start();
            }
        }

        internal void OnConnectionEvent(ClientConnection connection, ClientConnectionEvent eventType)
        {
            eventHandler?.Invoke(eventParameter, connection, eventType);
        }

        internal void Remove(ClientConnection connection)
        {
            lock (connections)
                connections.Remove(connection);
            OnConnectionEvent(connection, ClientConnectionEvent.CLOSED);
        }
        public void SetConnectionRequestHandler(ConnectionRequestHandler handler, object parameter)
        {
            requestHandler = handler;
            requestParameter = parameter;
        }

        public void SetConnectionEventHandler(ConnectionEventHandler handler, object parameter)
        {
            eventHandler = handler;
            eventParameter = parameter;
        }

        public int OpenConnections
        {
            get { lock (connections) return connections.Count; }
        }

        public static IEnumerable<IPAddress> GetLocalIPAddresses()
        {
            // Keeps only the IPv4 addresses that the local host name resolves to.
            return Dns.GetHostAddresses(Dns.GetHostName()).Where(x => x.AddressFamily == AddressFamily.InterNetwork);
        }
        public static IPAddress GetLocalIPAddress()
        {
            // Falls back to loopback when the host has no IPv4 address.
            return GetLocalIPAddresses().FirstOrDefault() ?? IPAddress.Loopback;
        }
    }
}
