/*
 * Callback types a Server uses to filter incoming addresses and to report each connection's
 * lifecycle events.
 */
using System;
using System.Net;

namespace TCP_Agent
{
    /// <summary>
    /// Returning false makes the server close the incoming socket.
    /// </summary>
    public delegate bool ConnectionRequestHandler(Object parameter, IPAddress ipAddress);

    public enum ClientConnectionEvent { OPENED, ACTIVE, INACTIVE, CLOSED }

    public delegate void ConnectionEventHandler(Object parameter, ClientConnection connection, ClientConnectionEvent eventType);
}
