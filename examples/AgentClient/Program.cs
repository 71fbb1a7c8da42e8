using System;
using System.Net.Sockets;
using PilotProtoLib;

namespace AgentClient
{
    /// <summary>
    /// Talks to the agent on 127.0.0.1:60065: "upload FILE" sends a control program with SendHex,
    /// "START", "STOP" or "RESET" sends that control command.
    /// </summary>
    internal class Program
    {
        private static int Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.WriteLine("Usage: AgentClient upload FILE | START | STOP | RESET");
                return 1;
            }
            using (var tcp = new TcpClient("127.0.0.1", 60065))
            {
                var client = new MyCmdSequences(tcp.GetStream());
                return args[0] == "upload" ? client.SendHex(args[1], 0) : client.ControlCmd(args[0]);
            }
        }
    }
}
