/*
 * Runs a multi-client TCP server as a PLC function block, started when EN goes true and torn down
 * when it goes false. Startup creates the server and two threads sharing one cancellation token.
 * The accept thread admits clients while N_CLNT is below MAX_CLNT; the checker thread closes
 * connections flagged for closing. Each accepted socket is wrapped in a DataServ and added to
 * BaseTCP.LinkList, and its generated id is written into the first zero entry of the caller's
 * CLIENTS array. Teardown cancels the token, force-closes every listed client, closes the listener
 * and aborts both threads.
 */
using Pilot.Iec61131;
using System;
using System.Diagnostics;
using System.Net.Sockets;
using System.Threading;

namespace PILOT_MT_LIB
{

  [FUNCTION_BLOCK]
  public class TCP_SERVER_T3
  {

    [VAR_INPUT("BOOL")]
    public bool EN;
    [VAR_INPUT("STRING")]
    public byte[] HOST;
    [VAR_INPUT("DINT")]
    public int PORT;
    [VAR_INPUT("DINT")]
    public Int32 MAX_CLNT;

    [VAR_IN_OUT("DWORD")]
    public unsafe uint* CLIENTS;

    [VAR_OUTPUT("BOOL")]
    public bool DONE;
    [VAR_OUTPUT("INT")]
    public short ERR;
    [VAR_OUTPUT("INT")]
    public short N_CLNT;

    private TCP_SERVER_Private _private;

    public unsafe void __Init()
    {
      this.DONE = false;
      this.ERR = 0;
      this.N_CLNT = 0;
      this.MAX_CLNT = 0;
      this._private = new TCP_SERVER_Private();

      for (int i = 0; i < this.MAX_CLNT; i++)
      {
        this.CLIENTS[i] = 0;
      }

    }
    public void __RInit()
    {
    }
    public void __Destroy()
    {
      if (this._private.initialized == 1)
      {
        this.DeInit();
      }
    }

    public void __Process()
    {
      // Acts on EN edges: it starts only from the uninitialized state and stops only from the
      // initialized one; any other scan does nothing.
      if (this._private.initialized == 0 && this.EN)
      {
        this._private.Cancel = new CancellationTokenSource();
        CancellationToken token = this._private.Cancel.Token;

        this.Init();
        this.GetTask(token);
        this.TaskCheckSockets(token);

        this._private.initialized = 1;
      }
      else if (this._private.initialized == 1 && !this.EN)
      {
        this.DeInit();
        this._private.initialized = 0;
      }
    }

    private void Init()
    {
      string host = StringHelper.FromArray(this.HOST).ToString();
      int port = this.PORT;

      this._private.host = host;
      this._private.port = port;

      TCPServer server = new TCPServer(host, port);
      this._private.server = server;
    }
    private void DeInit()
    {
      this._private.Cancel.Cancel();
      this._private.Cancel.Dispose();
      this.DONE = false;
      // The 100 ms pause gives both threads a chance to see the cancelled token before every
      // client is force-closed with ForMaxCLNT(1).
      System.Threading.Thread.Sleep(100);
      this.ForMaxCLNT(1);

      this._private.host = null;
      this._private.port = 0;

      // Closing the listener makes a blocked Accept throw, so the accept thread can leave its
      // wait.
      this._private.server.listenSocket.Close();
      Trace.WriteLine("\nlistenSocket close\n");
      this._private.server.listenSocket = null;
      this._private.server = null;

      foreach (Thread task in this._private.Task)
      {
        // An abort lands in Handling's ThreadAbortException handler, which sets DONE to false and
        // ERR to -2.
        task.Abort();
      }
    }

    public void GetTask(CancellationToken token)
    {
      Thread thTask = new Thread(this.Handling);
      this._private.Task[0] = thTask;
      thTask.Start(token);
    }


    private void TaskCheckSockets(CancellationToken token)
    {
      Thread thread = new Thread(this.TaskCheckCloseSocket);
      this._private.Task[1] = thread;
      thread.Start(token);
    }

    /// <summary>
    /// Returns at once if the listener cannot start. ERR is 0 after a successful accept, -1 when
    /// accepting or setup throws, and -2 when the thread is aborted.
    /// </summary>
    unsafe private void Handling(object obj)
    {

      try
      {
        CancellationToken token = (CancellationToken)obj;

        TCPServer server = this._private.server;

        server.listenSocket = server.GetListenSocket();
        if (!server.StartSocket())
        {
          return;
        }
        Socket clientSocket = null;

        while (!token.IsCancellationRequested)
        {   // 允许Acceptlink
          if (this.N_CLNT < this.MAX_CLNT)
          {
            // Only the most recent socket is tracked here; if it has dropped, it is closed before
            // the next Accept.
            if (clientSocket != null)
            {
              if (!clientSocket.Connected)
              {
                TCPServer.Close(clientSocket, SocketError.Success, SocketShutdown.Both, false);
              }
            }
            try
            {
              // 阻塞Fun
              clientSocket = server.listenSocket.Accept();

              TCPServer.ConfigureSocket(clientSocket);

              System.Net.IPEndPoint client = (System.Net.IPEndPoint)clientSocket.RemoteEndPoint;
              Trace.WriteLine(string.Format("\n[{0}] Connected to client with {1}:{2}\n", clientSocket.Handle.ToInt32(), client.Address, client.Port));

              this.DONE = true;
              this.ERR = 0;


              DataServ connection = new DataServ();
              connection.sDat = clientSocket;

              connection.linkParent = server;

              for (int Index = 0; Index < this.MAX_CLNT; Index++)
              {
                if (this.CLIENTS[Index] == 0)
                {
                  BaseTCP.LinkList.LinkedList_add(connection);//save for Task Close
                  this._private.cnt++;

                  // The list is grown before its size is read. The first client gets 1*100+1=101
                  // and the second 2*100+2=202; if one is then removed, the third gets
                  // 2*100+3=203.
                  connection.id = (uint)(BaseTCP.LinkList.LinkedList_size() * 100 + this._private.cnt);
                  this.CLIENTS[Index] = connection.id;
                  this.N_CLNT++;
                  break;
                }
              }
            }
            catch (Exception)
            {
              this.DONE = false;
              this.ERR = -1;
            }
            // Waits 5 s after every accept attempt, so at most one client is admitted per 5 s.
            Thread.Sleep(5000);
          }
        }
      }
      catch (ThreadAbortException)
      {
        DONE = false;
        ERR = -2;
      }

    }


    /// <summary>
    /// Calls ForMaxCLNT repeatedly until cancellation is requested.
    /// </summary>
    unsafe private void TaskCheckCloseSocket(object obj)
    {
      CancellationToken token = (CancellationToken)obj;
      while (!token.IsCancellationRequested)
      {
        this.ForMaxCLNT();
      }
    }
    /// <summary>
    /// With koi 0, closes only connections whose DataServ has tokenclose set; with koi 1, closes
    /// every listed one. A slot whose id is no longer in the list is cleared without changing
    /// N_CLNT. Otherwise a slot is cleared and N_CLNT decremented only when list removal succeeds.
    /// </summary>
    unsafe private void ForMaxCLNT(int koi = 0)
    {
      for (int Index = 0; Index < this.MAX_CLNT; Index++)
      {
        if (this.CLIENTS[Index] != 0 && N_CLNT > 0)
        {
          LinkedList remove = BaseTCP.LinkList.LinkedList_GetID((int)this.CLIENTS[Index]);
          if (remove == null)
          {
            CLIENTS[Index] = 0;
            continue;
          }
          DataServ data = remove.LinkedList_getData() as DataServ;
          if (data.tokenclose || koi == 1)
          {
            TCPServer.Close(data.sDat, SocketError.Success, SocketShutdown.Both, false);
            if (BaseTCP.LinkList.LinkedList_remove(data))
            {
              CLIENTS[Index] = 0;
              --N_CLNT;
            }
            data = null;
          }
        }
      }
    }
  }
}
