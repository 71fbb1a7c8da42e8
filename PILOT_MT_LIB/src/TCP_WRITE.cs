/*
 * Queues SIZE bytes from BUFFER for sending by the server whose handle is ID, as published by
 * TCP_SERVER; that server's send thread sends one queued item per received request.
 */
using Pilot.Iec61131;
using System;

namespace PILOT_MT_LIB
{
  [FUNCTION_BLOCK]
  public class TCP_WRITE
  {
    [VAR_INPUT("BOOL")]
    public bool EN;
    [VAR_INPUT("DINT")]
    public int ID;
    [VAR_INPUT("DINT")]
    public int SIZE;
    [VAR_IN_OUT("BYTE*")]
    public unsafe byte* BUFFER;

    [VAR_OUTPUT("BOOL")]
    public bool DONE;
    [VAR_OUTPUT("INT")]
    public short ERROR;

    private TCP_WRITE_Private _private;

    public void __Init()
    {
      this._private = new TCP_WRITE_Private();
    }
    public void __RInit()
    {
    }
    public void __Destroy()
    {
    }

    unsafe public void __Process()
    {
      // DONE is true only on a scan that queued data.
      this.DONE = false;
      if (!EN)
      { return; }

      if (ID == 0)
      { return; }

      int id = this.ID;
      TCPServer server = this._private.server;
      // The server is looked up only when ID changes or none is cached. ERROR 1 marks the lookup
      // and is replaced below by 2, 3 or 0.
      if (server == null || this._private.id != id)
      {
        this.ERROR = 1;
        var handleMT = HandleTable.handletypeMT;
        server = (TCPServer)HandleTable.Help_find_id(id);//find id from TCPServer
        this._private.server = server;
        this._private.id = id;
      }

      if (server == null)
      {
        this.DONE = false;
        this.ERROR = 2;
        return;
      }
      if (server.outQueue == null)
      {
        this.DONE = false;
        this.ERROR = 3;
        return;
      }

      // Blocks this scan until the send side makes room; the queue counts as full at length - 1
      // items.
      while (server.outQueue.count == server.outQueue.length - 1)
      { // overflow protection
        System.Threading.Thread.Sleep(10);
      }

      // The server's send thread frees the copy once it is sent.
      byte* copy = (byte*)System.Runtime.InteropServices.Marshal.AllocHGlobal(this.SIZE);
      QueueItem write = new QueueItem{length = this.SIZE , payload = copy};

      // BUFFER must hold at least SIZE bytes.
      System.Buffer.MemoryCopy(this.BUFFER, copy, this.SIZE, this.SIZE);
      System.Console.Write("TCP_WRITE-write\n");

      Queue.queuePush(server.outQueue, write);
      this.DONE = true;
      this.ERROR = 0;
    }

    /// <summary>
    /// Caches the server found for the last ID so that later scans skip the HandleTable lookup.
    /// </summary>
    private class TCP_WRITE_Private
    {
      public int initialized;
      public System.Threading.Thread sendTaskId;
      public string host;
      public string port;
      public TCPServer server;
      public int id;
      public Queue sendTask;
      public Queue outQueue;
    }
  }




}
