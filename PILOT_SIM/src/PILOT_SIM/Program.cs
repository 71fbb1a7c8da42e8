/*
 * Runs a console host that prints a banner, starts a local TCP server for the "NET" platform and
 * keeps it running until a key is pressed. Trace output is routed through a colouring console
 * listener, so every later log line, including those written from server threads, lands on the
 * console. The startup directory and the Pilot_App.dll path are handed to PilotAppLoader.Default
 * before the server starts. On shutdown the server is stopped first, and the loader is shut down
 * and unloaded only if it reports an app as loaded.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using PILOT_RT;
using PilotProtoLib;
using TCP_Agent;

namespace PILOT_SIM
{
    /// <summary>
    /// Console banner strings; Main prints LOGO in the logo colour.
    /// </summary>
    public static class Logo
    {
        public static string LOGO_SMALL = " _______ _______ _______ _______ \r\n| TCP Agent";
        public static string LOGO =  " _______ _______ _______ _______ \r\n| TCP Agent    |___    |___    |___    |\r\n|______________|___|___|___|___|___|___|v1.0";
        public static string LOGO2 = " _______ _______ _______ _______ \r\n| TCP_Agent    |___    |___    |___    |\r\n|______________|___|___|___|___|___|___|v1.0";
        public static string LOGO3 = " ______ ______ ______ ______ \r\n| TCP Agent\r\n|_______________ v1.0.0";
    }

    /// <summary>
    /// Maps trace categories to console colours, so Trace.WriteLine(message, category) picks the
    /// colour and plain Trace.WriteLine(message) prints uncoloured.
    /// </summary>
    internal class ConsoleTraceListener : System.Diagnostics.TextWriterTraceListener
    {
        public override void Write(string message, string category)
        {
            // Several connection threads log at once, so the colour change, the write and the
            // colour restore must run as one unit, or another thread could print in the wrong
            // colour.
            lock (Console.Out)
            {
                var old = Console.ForegroundColor;
                switch (category)
                {
                    case CatLogo: Console.ForegroundColor = ConsoleColor.Cyan; break;
                    case CatError: Console.ForegroundColor = ConsoleColor.Red; break;
                    case CatWarning: Console.ForegroundColor = ConsoleColor.Yellow; break;
                    case CatInfo: Console.ForegroundColor = ConsoleColor.Green; break;
                    // "Left" adds no colour; the leading carriage return moves the cursor to the
                    // start of the line, so the message overwrites the current console line.
                    case CurLeft: message = "\r" + message; break;
                }
                Console.Write(message);
                Console.ForegroundColor = old;
            }
        }
        public override void Write(string message) => Console.Write(message);
        /// <summary>
        /// Appending the newline here keeps categorised lines on the same locked, coloured path as
        /// Write.
        /// </summary>
        public override void WriteLine(string message, string category) => Write(message + Environment.NewLine, category);
        public override void WriteLine(string message) => Console.WriteLine(message);

        public const string CatLogo = "Logo";
        public const string CatError = "Error";
        public const string CatWarning = "Warning";
        public const string CatInfo = "Info";
        public const string CurLeft = "Left";
    }

    internal class Program
    {
        public const string DefaultPlatform = "NET";
        public static readonly string AppData = null;
        public const string DefaultAppFileName = "Pilot_App.dll";
        public static string StartupDir = null;
        public static string StartupPath = null;

        private static void Main(string[] args)
        {
            Trace.Listeners.Add(new ConsoleTraceListener());
            Trace.WriteLine(Logo.LOGO, ConsoleTraceListener.CatLogo);

            // BaseDirectory is the folder of the running executable, so the app file is looked for
            // next to it, not in the current working directory.
            StartupDir = AppDomain.CurrentDomain.BaseDirectory;
            StartupPath = Path.Combine(StartupDir, DefaultAppFileName);
            PilotAppLoader.Default.StartupDir = StartupDir;
            PilotAppLoader.Default.StartupPath = StartupPath;

            var server = new Server
            {
                PlatformName = DefaultPlatform,
                PlatformUid = CmdUidHelper.GetPlatformID(DefaultPlatform)
            };
            // Passing the server itself as the handler parameter lets the static callbacks read
            // its state, such as OpenConnections.
            server.SetConnectionRequestHandler(OnConnectionRequest, server);
            server.SetConnectionEventHandler(OnConnectionEvent, server);
            server.Start();
            // X8 prints the uid as eight hex digits, so a uid of 255 shows as 0x000000FF.
            Trace.WriteLine(string.Format("Platform {0} (0x{1:X8}) listening on {2}:{3}; press any key to stop.",
                server.PlatformName, server.PlatformUid, Server.DefaultHost, Server.DefaultPort), ConsoleTraceListener.CatInfo);
            // Blocks the main thread; true keeps the pressed key from being echoed.
            Console.ReadKey(true);

            // The server stops before the app is shut down, so no client is still being served
            // while the loader tears down.
            server.Stop();
            if (PilotAppLoader.Default.IsLoaded)
            {
                PilotAppLoader.Default.PILOT_Shutdown();
                PilotAppLoader.Default.Unload();
            }
        }

        /// <summary>
        /// Runs on the accept thread after the MaxConnections check, so the count shown excludes
        /// the connection being requested; returning true accepts every client that passes that
        /// limit.
        /// </summary>
        private static bool OnConnectionRequest(object parameter, IPAddress ipAddress)
        {
            var server = (Server)parameter;
            Trace.WriteLine(string.Format("Connection request from {0} ({1} open)", ipAddress, server.OpenConnections), ConsoleTraceListener.CatInfo);
            return true;
        }

        /// <summary>
        /// Called from the accept thread for OPENED and from each connection's own thread for
        /// ACTIVE, INACTIVE and CLOSED.
        /// </summary>
        private static void OnConnectionEvent(object parameter, ClientConnection connection, ClientConnectionEvent eventType)
        {
            Trace.WriteLine(string.Format("Client {0}: {1}", connection.RemoteEndpoint, eventType), ConsoleTraceListener.CatInfo);
        }
    }
}
