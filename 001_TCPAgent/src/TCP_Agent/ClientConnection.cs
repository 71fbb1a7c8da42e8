using PilotProtoLib.PilotProtoAgent.NET_Net.TCP_Agent;
using System.ComponentModel.Design;
using System.Net;
using System.Net.Sockets;

namespace TCP_Agent
{
    public class ClientConnection
    {
        /// <summary>
        /// Address and port of the remote client at the other end of this connection.
        /// </summary>
        public IPEndPoint RemoteEndpoint => throw null;
        public void Close() => throw null;
    }
}
