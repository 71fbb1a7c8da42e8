/*
 * Wraps one accepted TCP client and serves it on its own thread, reporting its lifecycle back to
 * the owning Server.
 */
using System.Net;
using System.Net.Sockets;
using PILOT_RT;

namespace TCP_Agent
{
    public class ClientConnection
    {
        private readonly Server server;
        private readonly TcpClient tcp;

        internal ClientConnection(Server server, TcpClient tcp)
        {
            this.server = server;
            this.tcp = tcp;
            // Captured up front so the endpoint stays readable for logging after the socket is
            // closed.
            RemoteEndpoint = (IPEndPoint)tcp.Client.RemoteEndPoint;
        }

        public IPEndPoint RemoteEndpoint { get; }
        public void Close() => tcp.Close();

        /// <summary>
        /// Serves the client with a Pilot_AgentServer until it closes the connection.
        /// </summary>
        internal void Run()
        {
            // The order matters: INACTIVE is raised once the blocking agent loop returns, then the
            // socket is closed, and only then is the slot freed through Remove, which raises
            // CLOSED.
            server.OnConnectionEvent(this, ClientConnectionEvent.ACTIVE);
            new Pilot_AgentServer(tcp.GetStream()) { ProtoLog = ServerLogger.GetDefaultLogger() }.Run();
            server.OnConnectionEvent(this, ClientConnectionEvent.INACTIVE);
            Close();
            server.Remove(this);
        }
    }
}
