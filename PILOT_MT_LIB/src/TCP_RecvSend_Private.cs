/*
 * Holds per-connection state: a socket, its client, a buffer, an ID and an initialization flag.
 */
using System;

namespace PILOT_MT_LIB
{
  public class TCP_RecvSend_Private
  {
    public int initialized;
    public byte[] Buffer;
    public System.Net.Sockets.Socket socket;
    public TCPClient client;
    public int ID;
  }
}
