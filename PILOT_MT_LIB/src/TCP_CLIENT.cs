/*
 * IEC 61131 function block acting as a TCP client. On the first scan with EN set it parses HOST
 * and PORT, then blocks in TCPClient.Connect until connected. It then starts two threads on the
 * same socket: one sends SIZE_SEND bytes from DATA_SEND every 4 s, and the other receives up to
 * SIZE_RECV bytes into DATA_RECV every 2 s. The threads read and write the block's fields
 * directly, so the program's buffers must stay valid while they run.
 */
using System;
using System.Threading;

namespace PILOT_MT_LIB
{
    /// <summary>
    /// Function block that connects once on its first scan with EN and then runs separate send and
    /// receive threads every 2 s.
    /// </summary>
    [Pilot.Iec61131.FUNCTION_BLOCK]
    public class TCP_CLIENT
    {
        // INPUTS
        [Pilot.Iec61131.VAR_INPUT("BOOL")]
        public bool EN;
        [Pilot.Iec61131.VAR_INPUT("STRING")]
        public byte[] HOST;
        [Pilot.Iec61131.VAR_INPUT("STRING")]
        public byte[] PORT;
        [Pilot.Iec61131.VAR_IN_OUT("BYTE")]
        public unsafe byte* DATA_RECV;
        [Pilot.Iec61131.VAR_IN_OUT("BYTE")]
        public unsafe byte* DATA_SEND;
        [Pilot.Iec61131.VAR_INPUT("DINT")]
        public int SIZE_RECV;
        [Pilot.Iec61131.VAR_INPUT("DINT")]
        public int SIZE_SEND;

        // OUTPUTS
        [Pilot.Iec61131.VAR_OUTPUT("DINT")]
        public int ID;
        [Pilot.Iec61131.VAR_OUTPUT("BOOL")]
        public bool DONE;
        [Pilot.Iec61131.VAR_OUTPUT("INT")]
        public short STATUS;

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
        }



        /// <summary>
        /// initialized becomes 1 only after Init_client returns, which waits for the connection.
        /// Nothing resets it, so later scans and changes to EN neither reconnect nor stop the
        /// threads.
        /// </summary>
        public void __Process()
        {
            if (!EN)
            {
                return;
            }
            if (_private.initialized == 0)
            {
                Init_client();
                _private.initialized = 1;
            }
            var client = _private.client;
        }


        private void Init_client()
        {
            // PORT must contain decimal digits, otherwise int.Parse throws FormatException.
            String HOST_1 = StringHelper.FromArray(HOST).ToString();
            int PORT_1 = int.Parse(StringHelper.FromArray(PORT));
            _private.host = HOST_1;
            _private.port = PORT_1;



            TCPClient client = new TCPClient(HOST_1, PORT_1);

            _private.client = client;


            // Blocks this scan until the server accepts, retrying every 100 ms.
            System.Net.Sockets.Socket socket = client.Connect(_private);
            // Both threads share one socket. When either one closes it, the other's loop also
            // ends, through an exception or Connected becoming false.
            var task_send = new Thread(HandlingSend);
            var task_recv = new Thread(HandlingReceive);
            task_send.Start(socket);
            task_recv.Start(socket);

            // Set once the threads are started and never cleared by this block.
            DONE = true;
        }

        /// <summary>
        /// Each pass makes one TCPServer.Receive of at most min(SIZE_RECV, 512) bytes. This socket
        /// gets no ReceiveTimeout, so the call waits until data or a close arrives. The loop ends
        /// on an exception or on a read of 0 bytes.
        /// </summary>
        private unsafe void HandlingReceive(object obj)
        {

            var cret = System.Net.Sockets.SocketError.Success;
            var sock = obj as System.Net.Sockets.Socket;
            int Rret = 0;
            do
            {
                byte[] message = new byte[SIZE_RECV];
                Rret = 0;
                try
                {
                    Rret = TCPServer.Receive(sock, out message, SIZE_RECV);
                }
                catch (Exception er)
                {
                    // Shuts down the send direction, then closes and disposes the socket.
                    TCPServer.Close(sock, cret, System.Net.Sockets.SocketShutdown.Send);
                    break;
                }
                finally
                {
                    // The data goes into the program's DATA_RECV buffer (allocated here when it has
                    // none) and stays until the next receive; if Receive threw or the peer closed,
                    // Rret is 0 and DATA_RECV keeps the last reply.
                    if (Rret > 0)
                    {
                        if (DATA_RECV == null)
                            DATA_RECV = (byte*)System.Runtime.InteropServices.Marshal.AllocHGlobal(SIZE_RECV);
                        System.Runtime.InteropServices.Marshal.Copy(message, 0, (IntPtr)DATA_RECV, Rret);
                    }
                }

                // Data that arrives during the pause waits in the socket's receive buffer.
                Thread.Sleep(2000);
            }
            while (Rret > 0);

            // After a 0-byte read the socket can still report Connected, so here it is shut down
            // both ways and closed.
            if (sock.Connected)
            {
                TCPServer.Close(sock, cret, System.Net.Sockets.SocketShutdown.Both);
            }
        }

        /// <summary>
        /// Runs while the socket reports Connected and waits two 2 s sleeps, 4 s in all, between
        /// sends. DATA_SEND must point to at least SIZE_SEND bytes.
        /// </summary>
        private unsafe void HandlingSend(object sock)
        {
            var cret = System.Net.Sockets.SocketError.Success;
            var sock_clr = sock as System.Net.Sockets.Socket;

            // 256 bytes, grown when SIZE_SEND asks for more.
            byte[] message2 = new byte[256];
            System.Diagnostics.Trace.WriteLine("New connection thread S created for send!\n");

            do
            {
                if (SIZE_SEND > message2.Length)
                    message2 = new byte[SIZE_SEND];
                // A fresh copy is taken on every pass, so the program can change DATA_SEND between
                // sends.
                System.Runtime.InteropServices.Marshal.Copy(new IntPtr(DATA_SEND), message2, 0, SIZE_SEND);
                try
                {
                    // The byte count returned is ignored. The loop stops only on an exception or
                    // once Connected turns false.
                    TCPServer.Send(sock_clr, message2, SIZE_SEND);
                }
                catch (Exception er)
                {
                    TCPServer.Close(sock_clr, cret, System.Net.Sockets.SocketShutdown.Send);
                    break;
                }
                Thread.Sleep(2000);
                Thread.Sleep(2000);
            }
            while (sock_clr.Connected);

            if (sock_clr.Connected)
            {
                TCPServer.Close(sock_clr, cret, System.Net.Sockets.SocketShutdown.Both);
            }
        }

    }
}
