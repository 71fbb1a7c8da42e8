/*
 * Starts the TCP agent Server in-process and uses a new client connection for each command to
 * upload programs, send START, STOP and RESET, and watch the program's tasks run. Running tasks
 * are observed through Trace output: a listener collects lines containing " cycle ", and
 * WaitForCycles polls their count per task. Each test points PilotAppLoader.Default at a fresh
 * temporary directory. Dispose stops the server, removes the listener, shuts down and unloads any
 * loaded program, and deletes the directory.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using Microsoft.CSharp;
using PILOT_RT;
using PilotProtoLib;
using TCP_Agent;
using Xunit;

namespace Pilot.Tests.TCPAgent
{
    /// <summary>
    /// The agent's job: a client uploads the example program to the Server, starts and stops it.
    /// </summary>
    [Collection("PilotAppLoader")]
    public class AgentTests : IDisposable
    {
        readonly string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        /// <summary>
        /// The listener may add lines from task threads, so every access to this list locks it.
        /// </summary>
        readonly List<string> cycles = new List<string>();
        readonly TraceListener listener;
        readonly Server server = new Server { PlatformName = "NET", PlatformUid = CmdUidHelper.GetPlatformID("NET") };

        public AgentTests()
        {
            Directory.CreateDirectory(dir);
            PilotAppLoader.Default.StartupDir = dir;
            PilotAppLoader.Default.StartupPath = Path.Combine(dir, "Pilot_App.dll");
            listener = new CycleListener(cycles);
            Trace.Listeners.Add(listener);
        }

        public void Dispose()
        {
            server.Stop();
            Trace.Listeners.Remove(listener);
            if (PilotAppLoader.Default.IsLoaded)
            {
                PilotAppLoader.Default.PILOT_Shutdown();
                PilotAppLoader.Default.Unload();
            }
            Directory.Delete(dir, true);
        }

        class CycleListener : TraceListener
        {
            readonly List<string> lines;
            public CycleListener(List<string> lines) { this.lines = lines; }
            /// <summary>
            /// Write is routed to WriteLine so partial writes pass through the same filter.
            /// </summary>
            public override void Write(string message) => WriteLine(message);
            public override void WriteLine(string message)
            {
                if (message.Contains(" cycle "))
                    lock (lines) lines.Add(message);
            }
        }

        int Cycles => TaskCycles("TASK1");

        int TaskCycles(string task)
        {
            // Counts lines starting with the task name followed by " cycle", so TASK1 and TASK2
            // are counted separately.
            lock (cycles) return cycles.Count(line => line.StartsWith(task + " cycle"));
        }

        void WaitForCycles(int count, string task = "TASK1")
        {
            var sw = Stopwatch.StartNew();
            // Polls every 50 ms for up to 10 seconds before asserting, so a slow start fails with
            // the count reached in the message.
            while (TaskCycles(task) < count && sw.ElapsedMilliseconds < 10000)
                Thread.Sleep(50);
            Assert.True(TaskCycles(task) >= count, task + " cycles: " + TaskCycles(task));
        }

        static int Command(Func<MyCmdSequences, int> call)
        {
            // The using block closes the connection as soon as the call returns.
            using (var tcp = new TcpClient(Server.DefaultHost, Server.DefaultPort))
                return call(new MyCmdSequences(tcp.GetStream()));
        }

        void UploadAndStart()
        {
            server.Start();
            // Uploads the example Pilot_App.dll from the test output folder, starts it, and waits
            // for three TASK1 cycles.
            Assert.Equal(0, Command(c => c.SendHex(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Pilot_App.dll"), 0)));
            Assert.Equal(0, Command(c => c.ControlCmd("START")));
            WaitForCycles(3);
        }

        [Fact]
        public void UploadStartRunsTheTaskAndStopEndsIt()
        {
            UploadAndStart();
            Assert.Equal(0, Command(c => c.ControlCmd("STOP")));
            var stopped = Cycles;
            // After STOP the count must stay the same for 500 ms.
            Thread.Sleep(500);
            Assert.Equal(stopped, Cycles);
        }

        [Fact]
        public void StartAfterStopAndResetRunTheTasksAgain()
        {
            UploadAndStart();
            Assert.Equal(0, Command(c => c.ControlCmd("STOP")));
            Assert.Equal(0, Command(c => c.ControlCmd("START")));
            // Each wait asks for three more cycles than already counted, proving the tasks run
            // again after START and again after RESET.
            WaitForCycles(Cycles + 3);
            Assert.Equal(0, Command(c => c.ControlCmd("RESET")));
            WaitForCycles(Cycles + 3);
        }

        /// <summary>
        /// Compiles a program with one task and no resource; its task traces "task cycle n".
        /// </summary>
        string CompileProgram(string task)
        {
            var program = Path.Combine(dir, task + ".dll");
            // TRACE is defined so the Trace.WriteLine call in Exec is compiled in; the
            // Pilot.Iec61131 assembly is referenced for the TASK attribute.
            var options = new CompilerParameters(new[] { "System.dll", typeof(Pilot.Iec61131.TASK).Assembly.Location }, program) { CompilerOptions = "/d:TRACE" };
            // Every NAME in the source is replaced by the task name, which sets the class name,
            // its Name field and its trace text.
            var result = new CSharpCodeProvider().CompileAssemblyFromSource(options, @"
[Pilot.Iec61131.TASK]
public class NAME
{
    public uint Flags; public string Name = ""NAME""; public int Delay; public short Unit, Type = 2, EventId, Priority;
    public int Interval = 100; int n;
    public void RInit() { }
    public void Init() { }
    public void Exec() { System.Diagnostics.Trace.WriteLine(""NAME cycle "" + ++n); }
}".Replace("NAME", task));
            Assert.Empty(result.Errors);
            return program;
        }

        [Fact]
        public void AProgramWithATaskAndNoResourceRunsItsTask()
        {
            var program = CompileProgram("TASK1");
            server.Start();
            Assert.Equal(0, Command(c => c.SendHex(program, 0)));
            Assert.Equal(0, Command(c => c.ControlCmd("START")));
            WaitForCycles(3);
        }

        [Fact]
        public void StartAfterAnUploadRunsTheUploadedProgram()
        {
            UploadAndStart();
            var program = CompileProgram("TASK2");
            // Uploading a second program while the first is loaded and sending START must run the
            // new one, which shows up as TASK2 cycles.
            Assert.Equal(0, Command(c => c.SendHex(program, 0)));
            Assert.Equal(0, Command(c => c.ControlCmd("START")));
            WaitForCycles(3, "TASK2");
        }

        [Fact]
        public void KeepsToMaxConnectionsAndReportsEachEventInOrder()
        {
            var events = new List<ClientConnectionEvent>();
            // With one connection allowed, the server closes the second client, so its Read
            // returns 0 (end of stream) within the 5-second timeout.
            server.MaxConnections = 1;
            server.SetConnectionEventHandler((p, c, e) => { lock (events) events.Add(e); }, null);
            server.Start();
            using (var first = new TcpClient(Server.DefaultHost, Server.DefaultPort))
            {
                SpinWait.SpinUntil(() => server.OpenConnections == 1, 5000);
                using (var second = new TcpClient(Server.DefaultHost, Server.DefaultPort))
                {
                    second.ReceiveTimeout = 5000;
                    Assert.Equal(0, second.GetStream().Read(new byte[1], 0, 1));
                }
                Assert.Equal(1, server.OpenConnections);
            }
            // Waiting for exactly four events and comparing the whole array shows that only the
            // first connection produced events and that the refused client added none.
            SpinWait.SpinUntil(() => { lock (events) return events.Count == 4; }, 5000);
            Assert.Equal(0, server.OpenConnections);
            lock (events)
                Assert.Equal(new[] { ClientConnectionEvent.OPENED, ClientConnectionEvent.ACTIVE, ClientConnectionEvent.INACTIVE, ClientConnectionEvent.CLOSED }, events.ToArray());
        }
    }
}
