/*
 * Function block that, on each scan with EN, reads whatever has already arrived on the connection
 * that TCP_CONNECT published under ID, and copies it into DATA_RECV. ERR is 0 when idle or after
 * data, -1 with EN off, -2 on an exception and -3 on a close. On -2 and -3 it also sets
 * tokenclose, so TCP_CONNECT tears the connection down. DONE is true only on a scan that received
 * bytes.
 */
using System;

namespace PILOT_MT_LIB
{
    [Pilot.Iec61131.FUNCTION_BLOCK]
    public class TCP_RECEIVE
    {
        // INPUTS
        [Pilot.Iec61131.VAR_INPUT("BOOL")]
        public bool EN;
        [Pilot.Iec61131.VAR_INPUT("DWORD")]
        public UInt32 ID;
        [Pilot.Iec61131.VAR_INPUT("DINT")]
        public int SIZE_RECV;
        [Pilot.Iec61131.VAR_IN_OUT("BYTE")]
        public unsafe byte* DATA_RECV;

        // OUTPUTS
        [Pilot.Iec61131.VAR_OUTPUT("BOOL")]
        public bool DONE;
        [Pilot.Iec61131.VAR_OUTPUT("INT")]
        public short ERR;

        // PRIVATE
        private TCP_RecvSend_Private _private;



        public void __Init()
        {
            _private = new TCP_RecvSend_Private();
        }

        public void __RInit()
        {
        }


        public void __Destroy()
        {
        }
        public void __Process()
        {
            if (EN)
            {
                DONE = false;
                ERR = 0;
                // An ID of 0, or one not yet in the list (e.g. while still connecting), returns
                // with DONE false and ERR 0.
                if (ID == 0) { return; }
                var dataItem = BaseTCP.LinkList.LinkedList_GetID((int)ID);
                if (dataItem == null) { return; }
                DataServ data = (dataItem.LinkedList_getData() as DataServ);
                // The cached client and socket are refreshed only when the id differs from the
                // cached one.
                if (_private.ID != data.id)
                {
                    _private.client = data.linkParent as TCPClient;
                    _private.socket = data.sDat;
                    _private.ID = (int)data.id;
                }
                Receive(_private.socket, data);
            }
            else
            {
                DONE = false;
                ERR = -1;

            }
        }
        private unsafe void Receive(System.Net.Sockets.Socket socket, DataServ data)
        {
            if (socket == null)
            {
                DONE = false;
                ERR = 0;
                return;
            }
            else
            {
                int Rret = 0;
                byte[] message = new byte[SIZE_RECV];
                try
                {
                    // Receives only what has arrived (or the peer's close), so the scan does not
                    // wait for data.
                    if (!socket.Poll(0, System.Net.Sockets.SelectMode.SelectRead))
                    {
                        DONE = false;
                        ERR = 0;
                        return;
                    }
                    // A socket that is readable but has 0 bytes means the peer closed, so Rret is
                    // 0 and the close branch below runs.
                    Rret = TCPServer.Receive(socket, out message, SIZE_RECV);
                    // At most min(SIZE_RECV, 512) bytes arrive per scan. A longer message comes
                    // over several scans, each one written to DATA_RECV from its start.
                    if (Rret > 0)
                    {
                        DONE = true;
                        ERR = 0;
                        {
                            // Into the program's DATA_RECV buffer; one is allocated when it has none.
                            if (DATA_RECV == null)
                                DATA_RECV = (byte*)System.Runtime.InteropServices.Marshal.AllocHGlobal(SIZE_RECV);
                            System.Runtime.InteropServices.Marshal.Copy(message, 0, (IntPtr)DATA_RECV, Rret);
                        }

                    }
                    else if (!socket.Connected || Rret <= 0)
                    {
                        data.tokenclose = true;
                        DONE = false;
                        ERR = -3;
                    }
                }
                catch (Exception er)
                {
                    System.Diagnostics.Trace.WriteLine(er.Message);
                    data.tokenclose = true;
                    DONE = false;
                    ERR = -2;
                }
            }
        }





    }



}
