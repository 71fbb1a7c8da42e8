using PilotProtoLib;
using PilotProtoLib.PilotProtoAgent.NET_Net.TCP_Agent;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Net;
using System.Net.Sockets;

namespace TCP_Agent
{
    public class Server
    {
        /// <summary>
        /// Loopback default, so only clients on the same machine can connect unless another host is
        /// set.
        /// </summary>
        public const string DefaultHost = "127.0.0.1";
        public const int DefaultPort = 60065;

        /// <summary>
        /// Upper limit on simultaneously open client connections.
        /// </summary>
        public int MaxConnections;
        public string PlatformName;
        public int PlatformUid;

        public void Start() => throw null;
        public void Stop() => throw null;
        /// <summary>
        /// The parameter object is passed back unchanged as the handler's first argument.
        /// </summary>
        public void SetConnectionRequestHandler(ConnectionRequestHandler handler, object parameter) => throw null;
        public void SetConnectionEventHandler(ConnectionEventHandler handler, object parameter) => throw null;

        public int OpenConnections => throw null;

        public static IEnumerable<IPAddress> GetLocalIPAddresses()
        {
            throw null;
        }
        public static IPAddress GetLocalIPAddress()
        {
            throw null;
        }
    }
}
