using PilotProtoLib.PilotProtoAgent.NET_Net.TCP_Agent;

namespace PILOT_SIM
{
    public static class Logo
    {
        /// <summary>
        /// Console banners; the \r\n pairs split each one into separate lines.
        /// </summary>
        public static string LOGO_SMALL = " _______ _______ _______ _______ \r\n| TCP Agent";
        public static string LOGO =  " _______ _______ _______ _______ \r\n| TCP Agent    |___    |___    |___    |\r\n|______________|___|___|___|___|___|___|v1.0";
        public static string LOGO2 = " _______ _______ _______ _______ \r\n| TCP_Agent    |___    |___    |___    |\r\n|______________|___|___|___|___|___|___|v1.0";
        public static string LOGO3 = " ______ ______ ______ ______ \r\n| TCP Agent\r\n|_______________ v1.0.0";
    }

    internal class ConsoleTraceListener : System.Diagnostics.TextWriterTraceListener
    {
        public override void Write(string message, string category) => throw null;
        public override void Write(string message) => throw null;
        public override void WriteLine(string message, string category) => throw null;
        public override void WriteLine(string message) => throw null;

        /// <summary>
        /// Category strings passed with Write and WriteLine to pick how a message is shown on the
        /// console.
        /// </summary>
        public const string CatLogo = "Logo";
        public const string CatError = "Error";
        public const string CatWarning = "Warning";
        public const string CatInfo = "Info";
        /// <summary>
        /// Category for text meant to start at the left edge.
        /// </summary>
        public const string CurLeft = "Left";
    }

    internal class Program
    {
        /// <summary>
        /// Platform name used unless another one is supplied.
        /// </summary>
        public const string DefaultPlatform = "NET";
        public static readonly string AppData = null;
        /// <summary>
        /// File name of the app assembly, looked for relative to the startup directory.
        /// </summary>
        public const string DefaultAppFileName = "Pilot_App.dll";
        public static string StartupDir = null;
        public static string StartupPath = null;
    }
}
