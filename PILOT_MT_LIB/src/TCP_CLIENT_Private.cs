/*
 * Per-block state used by TCP_CLIENT and TCP_CONNECT: the initialized flag, the client and its
 * endpoint, the connection thread and a connect counter.
 */
using System;
using System.Threading.Tasks;
using System.Threading;

namespace PILOT_MT_LIB
{
    public class TCP_CLIENT_Private
    {
        public int initialized;
        public TCPClient client;
        public Object data;
        public string host;
        public int port;
        public System.Threading.Thread Task;
        public int TaskId;
        public long sendTaskId;
        public int cnt;

    }
}
