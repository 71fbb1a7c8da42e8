/*
 * Function block that takes one queued item per scan from a TCPServer's inQueue and copies it into
 * BUFFER. The server is looked up in HandleTable by ID and cached until ID changes. ERROR is 2
 * when no server has that id, 3 when the queue is empty and 0 after a copy. DONE is true only on
 * the scan that copied data.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace PILOT_MT_LIB
{
    [Pilot.Iec61131.FUNCTION_BLOCK]
    public class TCP_READ
    {
        // инструкцию TCP_READ требуется наличие буфера, куда будут помещаться принятые данные.
        [Pilot.Iec61131.VAR_INPUT("BOOL")]
        public bool EN;
        [Pilot.Iec61131.VAR_INPUT("DINT")]
        public int ID;
        [Pilot.Iec61131.VAR_OUTPUT("DINT")]
        public int SIZE;
        [Pilot.Iec61131.VAR_IN_OUT("BYTE*")]
        public unsafe byte* BUFFER;
        [Pilot.Iec61131.VAR_OUTPUT("BOOL")]
        public bool DONE;
        [Pilot.Iec61131.VAR_OUTPUT("INT")]
        public short ERROR;

        public void __Init()
        {
        }

        public void __RInit()
        {
        }


        public unsafe void __Destroy()
        {
            EN = false;
            ID = 0;
            SIZE = 0;
            BUFFER = null;
            DONE = false;
            ERROR = 0;

        }

        /// <summary>
        /// Cleared at the start of every scan, so DONE lasts a single scan.
        /// </summary>
        public unsafe void __Process()
        {
            DONE = false;

            if (!EN)
            {
                return;
            }
            else
            {
                if (ID == 0)
                {
                    return;
                }

                TCPServer server = _private.server;

                // A new lookup happens only when no server is cached or ID has changed. A failed
                // lookup caches null, so it is retried on the next scan.
                if (server == null || _private.id != ID)
                {
                    // Set before the lookup; a call that succeeds clears it.
                    ERROR = 1;
                    server = HandleTable.Help_find_id(ID);
                    _private.server = server;
                    _private.id = ID;
                }

                if (server == null)
                {
                    DONE = false;
                    ERROR = 2;
                    return;
                }
                // Checked first because queuePop blocks on an empty queue, which would stall the
                // scan.
                if (server.inQueue.count == 0)
                {
                    DONE = false;
                    ERROR = 3;
                    return;
                }

                Console.Write("TCP_READ-read\n");

                if (server.inQueue.count == 0)
                {
                    return;
                }
                QueueItem q = Queue.queuePop(server.inQueue);
                for (int i = 0; i < (q.length / 1); i++)
                {
                    // BUFFER must hold 128 bytes: TCP_SERVER queues at most 128 bytes per item.
                    BUFFER[i] = q.payload[i];
                }
                SIZE = q.length;
                // The payload is unmanaged memory owned by the item, and it is freed here once
                // copied.
                if (q.payload != null)
                    System.Runtime.InteropServices.Marshal.FreeHGlobal((IntPtr)q.payload);
                DONE = true;
                ERROR = 0;


            }


        }

        /// <summary>
        /// Caches the server and the ID it was looked up for.
        /// </summary>
        private TCP_READ_Private _private = new TCP_READ_Private();

        private class TCP_READ_Private
        {
            public int initialized;
            public TCPServer server;
            public int id;
            public String host;
            public String port;
            public Int32 matlabTaskId;
            public Thread matlabTask;
            public Queue in_queue;
            public Queue out_queue;
        }
    }
}
