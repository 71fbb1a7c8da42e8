/*
 * Holds the state that a server block's scan calls and its worker threads share: listener,
 * address, threads, cancellation source and reply semaphore.
 */
using System;
using System.Threading;

namespace PILOT_MT_LIB
{
  public class TCP_SERVER_Private
  {
    public int initialized;
    public TCPServer server;
    public string host;
    public int port;

    unsafe public void* client;
    public Thread[] Task = new Thread[2];
    public int TaskId;
    public byte[] Buffer;
    public bool KeyECHO;

    public CancellationTokenSource Cancel;

    public Semaphore wait;
    public int cnt;
  }
}
