/*
 * Runs a single-client TCP server as a PLC function block. The first scan parses HOST and PORT,
 * creates the server and starts a background thread. That thread registers the server in
 * HandleTable and publishes the handle as ID, which TCP_WRITE uses to find the server. The thread
 * then listens and accepts one connection at a time, guarded by a one-permit semaphore that each
 * connection's handler releases when it ends. With KEY_ECHO set, one thread echoes received bytes
 * back; otherwise a receive thread pushes each chunk into inQueue and signals the shared wait
 * semaphore, and a send thread, woken once per signal, pops one item from outQueue and sends it.
 */
using Pilot.Iec61131;
using System;
using System.Diagnostics;

namespace PILOT_MT_LIB
{

  [FUNCTION_BLOCK]
  public class TCP_SERVER
  {
    [VAR_INPUT("BOOL")]
    public bool EN;
    [VAR_INPUT("STRING")]
    public byte[] HOST;
    [VAR_INPUT("STRING")]
    public byte[] PORT;
    [VAR_INPUT("BOOL")]
    public bool KEY_ECHO;

    [VAR_OUTPUT("DINT")]
    public int ID;
    [VAR_OUTPUT("BOOL")]
    public bool DONE;
    [VAR_OUTPUT("INT")]
    public short STATUS;

    private TCP_SERVER_Private _private;

    public void __Init()
    {
      this._private = new TCP_SERVER_Private();
    }
    public void __RInit()
    {
    }
    public void __Destroy()
    {
      // initialized becomes 1 only after Matlab_recv_Init_server has returned, so Task[0] and
      // server are set whenever this branch runs.
      if (this._private.initialized == 1)
      {
        // The abort goes first: the accept loop rethrows what it catches.
        this._private.Task[0].Abort();
        this._private.server.listenSocket?.Close();
      }
    }

    public void __Process()
    {
      // Setup runs once, on the first scan, whatever EN is; later scans do nothing.
      if (this._private.initialized == 0)
      {
        this.Matlab_recv_Init_server();
        this._private.initialized = 1;
      }

      TCPServer server = this._private.server;
    }

    private void Matlab_recv_Init_server()
    {
      string host = StringHelper.FromArray(this.HOST).ToString();
      // PORT must hold a decimal number, or int.Parse throws; initialized then stays 0, so the
      // next scan tries again.
      int port = int.Parse(StringHelper.FromArray(this.PORT));

      this._private.host = host;
      this._private.port = port;

      TCPServer server = new TCPServer(host, port);
      this._private.server = server;

      System.Threading.Thread thread = new System.Threading.Thread(this.mTask);
      thread.Start();
      // Stored so that __Destroy can abort the accept loop.
      this._private.Task[0] = thread;
    }

    private void mTask(object obj)
    {
      TCP_SERVER_Private tcp = this._private;
      TCPServer server = tcp.server;

      // Reserves a handle, then registers the server under it; if registration returns a different
      // handle, the thread exits with ID and DONE unchanged.
      int id = HandleTable.Help_get_id();

      if (HandleTable.Help_set_id(id, server) != id)
      {
        return;
      }
      this.ID = id;

      // KEY_ECHO is sampled once here, so changing it later does not switch the mode of this
      // server.
      tcp.KeyECHO = this.KEY_ECHO;
      this.Handling(server);

      this.DONE = true;
    }

    private void Handling(TCPServer server)
    {
      // With a single permit, Accept is called only after the previous connection's handler has
      // released it, so clients are served strictly one at a time.
      System.Threading.Semaphore acceptSlot = new System.Threading.Semaphore(1, 1);
      server.listenSocket = server.GetListenSocket();
      System.Net.Sockets.Socket listenSocket = server.listenSocket;

      if (server.StartSocket())
      {
        // DONE goes true as soon as listening starts, before any client connects.
        this.DONE = true;
        while (true)
        {
          try
          {
            acceptSlot.WaitOne();
            System.Net.Sockets.Socket clientSocket = listenSocket.Accept();
            System.Net.IPEndPoint client = (System.Net.IPEndPoint)clientSocket.RemoteEndPoint;
            Trace.WriteLine(string.Format("[{0}] Connected to client with {1}:{2}\n", clientSocket.Handle.ToInt32(), client.Address, client.Port));

            if (clientSocket != null)
            {
              // The server object keeps only the latest accepted socket.
              this._private.server.Socket = clientSocket;

              Trace.WriteLine(string.Format("[{0}] Accept a new client\n", clientSocket.Handle.ToInt32()));
              // One permit per request not yet answered.
              this._private.wait = new System.Threading.Semaphore(0, int.MaxValue);

              if (this._private.KeyECHO)
              {
                System.Threading.Thread thwaitend_Echo = new System.Threading.Thread((object _) =>
                {
                  this.Echo(clientSocket, acceptSlot);
                }
                );
                thwaitend_Echo.Start();
              }
              else
              {
                // Receive and send run on separate threads over the same socket and the same wait
                // semaphore; only the receive thread releases acceptSlot.
                System.Threading.Thread thwaitend_receive = new System.Threading.Thread((object _) =>
                {
                  this.ClientConnectionFunctionR(clientSocket, this._private, acceptSlot);
                }
                );
                System.Threading.Thread thwaitend_Send = new System.Threading.Thread((object _) =>
                {
                  this.ClientConnectionFunctionS(clientSocket, this._private, acceptSlot);
                }
                );
                thwaitend_receive.Start();
                thwaitend_Send.Start();
              }
            }
          }
          catch (Exception e)
          {
            Trace.WriteLine(e.Message + " Trigger");
            this._private.wait?.Dispose();
            throw;
          }
          // Pauses 100 ms after each accepted client before waiting for the slot again.
          System.Threading.Thread.Sleep(100);
        }
      }
    }


    /// <summary>
    /// Echoes each received chunk back on the same socket until the peer closes or a call throws,
    /// then closes the socket and frees the accept slot. Each Receive reads at most 32 bytes into
    /// the 512-byte buffer, so a 100-byte message needs at least four receives and is echoed in as
    /// many pieces.
    /// </summary>
    private void Echo(object obj, System.Threading.Semaphore acceptSlot)
    {
      System.Net.Sockets.Socket socket = obj as System.Net.Sockets.Socket;
      int readBufferLen = 0;
      byte[] readBuffer = new byte[512];
      int Handle = socket.Handle.ToInt32();
      int sendBufferLen = 0;
      while (true)
      {
        try
        {
          readBufferLen = socket.Receive(readBuffer, 32, System.Net.Sockets.SocketFlags.None);
        }
        catch (Exception e)
        {
          Trace.WriteLine("error " + e.Message + "\n");
          break;
        }
        Trace.WriteLine(string.Format("[{0}] Bytes Receive: {1}\n", Handle, readBufferLen));

        if (readBufferLen > 0)
        {
          try
          {
            sendBufferLen = socket.Send(readBuffer, 0, readBufferLen, System.Net.Sockets.SocketFlags.None);
            Trace.WriteLine(string.Format("[{0}] Bytes Receive: {1}\n", Handle, sendBufferLen));
          }
          catch (Exception e)
          {
            Trace.WriteLine("error " + e.Message + "\n");
            break;
          }
        }
        else
        {
          // A zero-byte receive means the peer has shut down its side, so both directions are shut
          // down before the socket is closed.
          if (socket.Connected)//Check is work?
          {
            TCPServer.Close(socket, System.Net.Sockets.SocketError.Success, System.Net.Sockets.SocketShutdown.Both, false);
          }
          break;
        }
      }
      socket.Close();
      // Released only after the socket is closed, so the next Accept cannot overlap this
      // connection.
      acceptSlot.Release();
    }


    /// <summary>
    /// Reads up to 128 bytes per call. Each chunk goes into its own unmanaged copy, sized to the
    /// exact byte count, which is queued on inQueue for TCP_READ. After each chunk, wait is
    /// released once so the send thread may send one reply. A zero-byte read or any exception ends
    /// the loop.
    /// </summary>
    private unsafe void ClientConnectionFunctionR(System.Net.Sockets.Socket clientSocket, TCP_SERVER_Private priv, System.Threading.Semaphore acceptSlot)
    {
      int receivedByteCount = 0;
      byte[] clientBuffer = new byte[128]; ;
      int Handle = clientSocket.Handle.ToInt32();

      System.Diagnostics.Trace.WriteLine(string.Format("[{0}] New connection thread R created for reseive!\n", Handle));
      do
      {
        int receive = 0;
        byte[] buffer = new byte[128];
        try
        {
          IntPtr bufferR = IntPtr.Zero;
          receive = TCPServer.Receive(clientSocket, out buffer, 128);
          if (receive == 0)
            break;
          while (priv.server.inQueue.count == priv.server.inQueue.length - 1)
          { // overflow protection: the request waits until TCP_READ takes one
            System.Threading.Thread.Sleep(10);
          }
          receivedByteCount = receive;
          bufferR = System.Runtime.InteropServices.Marshal.AllocHGlobal(receive);
          System.Runtime.InteropServices.Marshal.Copy(buffer, 0, bufferR, receive);

          QueueItem x = new QueueItem { length = receive, payload = (byte*)bufferR.ToPointer() };
          // TCP_READ frees the payload once it has copied it.
          Queue.queuePush(priv.server.inQueue, x);
        }
        catch (Exception)
        {
          System.Diagnostics.Trace.WriteLine(string.Format("[{0}] receive failed with error\n", Handle));
          break;
        }
        _private.wait.Release();

      } while (receivedByteCount > 0);

      if (clientSocket.Connected)//Check is work?
      {
        TCPServer.Close(clientSocket, System.Net.Sockets.SocketError.Success, System.Net.Sockets.SocketShutdown.Both, false);
      }
      clientSocket.Close();
      // Wakes the send side, which ends once it finds the connection closed.
      this._private.wait.Release();
      // Released after wait, so the wait field still refers to this connection's semaphore; the
      // next accept replaces it only after this release.
      acceptSlot.Release();
    }


    /// <summary>
    /// Each wake-up pops one item from outQueue, copies its unmanaged payload into a managed array,
    /// sends it and frees the payload. If the copy or the send throws, only the send direction is
    /// shut down and the thread ends.
    /// </summary>
    private unsafe void ClientConnectionFunctionS(System.Net.Sockets.Socket clientSocket, TCP_SERVER_Private priv, System.Threading.Semaphore acceptSlot)
    {
      int Handle = clientSocket.Handle.ToInt32();
      byte[] clientBuffer = new byte[128];
      System.Net.Sockets.SocketError error = System.Net.Sockets.SocketError.Success;
      System.Diagnostics.Trace.WriteLine(string.Format("[{0}] New connection thread S created for send!\n", Handle));
      // Captured once, so this thread keeps waiting on its own connection's semaphore even though
      // the field is replaced for each accepted client.
      var wait = this._private.wait;

      do
      {
        wait.WaitOne();
        if (!clientSocket.Connected)
          break;

        QueueItem writeBufferQueue = Queue.queuePop(priv.server.outQueue);
        System.IntPtr pointer = (System.IntPtr)writeBufferQueue.payload;
        byte[] buffer = new byte[writeBufferQueue.length];

        try
        {
          System.Runtime.InteropServices.Marshal.Copy(pointer, buffer, 0, buffer.Length);
          TCPServer.Send(clientSocket, buffer, writeBufferQueue.length);
          System.Runtime.InteropServices.Marshal.FreeHGlobal(pointer);
        }
        catch (Exception)
        {
          TCPServer.Close(clientSocket, error, System.Net.Sockets.SocketShutdown.Send, false);
          break;
        }
        if (this._private.wait.SafeWaitHandle.IsClosed)
        {
          this._private.wait.Close();
          this._private.wait.Dispose();
        }
      }
      while (clientSocket.Connected);
    }
  }
}
