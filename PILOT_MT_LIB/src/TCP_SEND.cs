/*
 * Function block that, on each scan with EN, copies SIZE_SEND bytes from DATA_SEND and sends them
 * on the connection that TCP_CONNECT published under ID. The data is sent again on every scan
 * while EN stays true. ERR is 0 when sent or idle, -1 with EN off, -2 on an exception and -3 when
 * the socket is closed or nothing was sent. On -2 and -3 it also sets tokenclose.
 */
using System;

namespace PILOT_MT_LIB
{
    [Pilot.Iec61131.FUNCTION_BLOCK]
    public class TCP_SEND
    {
        // INPUTS
        [Pilot.Iec61131.VAR_INPUT("BOOL")]
        public bool EN;
        [Pilot.Iec61131.VAR_INPUT("STRING")]
        public UInt32 ID;
        [Pilot.Iec61131.VAR_INPUT("DINT")]
        public int SIZE_SEND;
        [Pilot.Iec61131.VAR_IN_OUT("BYTE")]
        public unsafe byte* DATA_SEND;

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
                // An ID of 0, or one not yet in the list, returns with DONE false and ERR 0.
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

                Sending(_private.socket, data);
            }
            else
            {
                DONE = false;
                ERR = -1;

            }

        }

        private unsafe void Sending(System.Net.Sockets.Socket socket, DataServ data)
        {
            if (socket == null)
            {
                DONE = false;
                ERR = 0;
                return;
            }
            else
            {
                try
                {
                    {
                        IntPtr message = new IntPtr(DATA_SEND);

                        // The buffer is reused across scans and only grows. For example, SIZE_SEND
                        // 100 followed by 50 keeps the 100-byte buffer and sends its first 50
                        // bytes.
                        if (_private.Buffer == null || _private.Buffer.Length < SIZE_SEND)
                        {
                            _private.Buffer = new byte[SIZE_SEND];
                        }

                        System.Runtime.InteropServices.Marshal.Copy(message, _private.Buffer, 0, SIZE_SEND);
                        // Can block up to the 5 s SendTimeout set by ConfigureSocket. A return of
                        // 0 is treated below as a closed connection.
                        var Rret = TCPServer.Send(socket, _private.Buffer, SIZE_SEND);

                        // Set before the check below, which can switch both outputs to the error
                        // values within the same call.
                        DONE = true;
                        ERR = 0;
                        if (!socket.Connected || Rret <= 0)
                        {
                            data.tokenclose = true;
                            DONE = false;
                            ERR = -3;
                        }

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
