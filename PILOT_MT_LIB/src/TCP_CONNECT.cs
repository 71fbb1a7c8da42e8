/*
 * Function block that opens a TCP connection and publishes it under an ID for TCP_SEND and
 * TCP_RECEIVE. The first scan with EN starts a thread that retries the connect, configures the
 * socket, adds a DataServ to BaseTCP.LinkList and sets DONE and ID. Later scans tear the
 * connection down when EN drops or the DataServ is marked closed. The next scan with EN then
 * starts over.
 */
using System;
using System.Threading.Tasks;
using System.Threading;
using System.Net.Sockets;

namespace PILOT_MT_LIB
{
    [Pilot.Iec61131.FUNCTION_BLOCK]
    public class TCP_CONNECT
    {
        // INPUTS
        [Pilot.Iec61131.VAR_INPUT("BOOL")]
        public bool EN;
        [Pilot.Iec61131.VAR_INPUT("STRING")]
        public byte[] HOST;
        [Pilot.Iec61131.VAR_INPUT("DINT")]
        public int PORT;

        // OUTPUTS
        [Pilot.Iec61131.VAR_OUTPUT("BOOL")]
        public bool DONE;
        [Pilot.Iec61131.VAR_OUTPUT("DWORD")]
        public UInt32 ID;
        [Pilot.Iec61131.VAR_OUTPUT("INT")]
        public short ERR;

        // PRIVATE
        private TCP_CLIENT_Private _private;



        public void __Init()
        {
            _private = new TCP_CLIENT_Private();
        }

        public void __RInit()
        {
        }


        public void __Destroy()
        {
            DeInit_connection();
        }



        /// <summary>
        /// initialized switches between setup and teardown. The scan itself does not block, because
        /// the connect runs on its own thread.
        /// </summary>
        public void __Process()
        {
            if (_private.initialized == 0 && EN)
            {
                Init_connection();
                GetTask();

                _private.initialized = 1;
                return;
            }
            else if (_private.initialized == 1)
            {
                DataServ Data = (_private.data as DataServ);
                // data stays null until the thread has connected, and in that case the scan just
                // waits.
                if (Data == null && EN)
                {
                    return;
                }
                else if (!EN || Data.tokenclose)
                {

                    // Resetting initialized to 0 lets the next scan with EN reconnect.
                    DeInit_connection();
                    _private.initialized = 0;
                }
            }
        }


        private void Init_connection()
        {
            String host = StringHelper.FromArray(HOST);
            _private.host = host;
            _private.port = PORT;
            // Only records the endpoint. No socket exists until the Connection thread runs.
            TCPClient client = new TCPClient(host, PORT);
            _private.client = client;
        }
        /// <summary>
        /// Clears the outputs and unlinks the DataServ so its ID no longer resolves. Then it closes
        /// the socket, clears the endpoint and aborts the connection thread.
        /// </summary>
        private void DeInit_connection()
        {
            DONE = false;
            ERR = 0;

            TCPClient client = _private.client;
            if (client == null) { return; }

            if (BaseTCP.LinkList.LinkedList_contains(_private.data))
            {

                if (BaseTCP.LinkList.LinkedList_remove(_private.data))
                {
                    _private.data = null;
                }
            }
            var socket = client.Socket;
            TCPServer.Close(socket, System.Net.Sockets.SocketError.Success, System.Net.Sockets.SocketShutdown.Both);
            bool p = socket.Connected;
            _private.client = null;
            _private.host = null;
            _private.port = 0;

            _private.Task.Abort();

        }

        public void GetTask()
        {
            var task = new Thread(Connection);
            _private.Task = task;
            task.Start(_private.client);
        }
        /// <summary>
        /// Runs on its own thread. It blocks until connected, then polls every 100 ms until
        /// Connected turns false, and then sets tokenclose so the next scan tears the connection
        /// down.
        /// </summary>
        private void Connection(object obj)
        {
            TCPClient client = obj as TCPClient;
            Socket socket = client.Connect(_private);
            TCPServer.ConfigureSocket(socket);
            // Counts connects made by this block. The count feeds into the id below.
            _private.cnt++;
            DONE = true;
            ERR = 0;
            DataServ connection = new DataServ();
            connection.sDat = socket;
            connection.linkParent = client;
            // connection is always a new object, so the reference check never finds it and the else
            // branch cannot run.
            if (!BaseTCP.LinkList.LinkedList_contains(connection))
            {
                BaseTCP.LinkList.LinkedList_add(connection);
                _private.data = connection;
                // id = list size * 100 + count of connects by this block, e.g. 2 items and the 3rd
                // connect give 203; the next free id when another connection holds that one.
                UInt32 id = (UInt32)(BaseTCP.LinkList.LinkedList_size() * 100 + _private.cnt);
                while (BaseTCP.LinkList.LinkedList_GetID((int)id) != null)
                    id++;
                connection.id = id;
                ID = connection.id;

            }
            else
            {
                DONE = false;
                ERR = -2;
            }
            // Connected reflects the last socket operation, so a drop is seen only after a send or
            // receive on this socket fails.
            while (socket.Connected)
            {
                Thread.Sleep(100);
            }

            connection.tokenclose = true;
        }

    }





}
