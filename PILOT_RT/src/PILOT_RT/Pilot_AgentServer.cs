/*
 * Serves file, data and control commands from a MyCmdServer connection over one network stream,
 * sharing a single 256-byte buffer for all transfers. Method names take the client's view:
 * ClientSendFileImpl stores what the client sends, and ClientReceiveFileImpl streams a file back.
 * File names are resolved under the shared PilotAppLoader's StartupDir and rejected if they escape
 * it. Daemon commands drive that loader's load, bootstrap, shutdown and unload sequence.
 */
using System;
using System.Net.Sockets;
using System.Text;
using System.Xml.Linq;
using Pilot.ProtoLib.Asn1;
using PilotProtoLib;

namespace PILOT_RT
{
    public class Pilot_AgentServer : MyCmdServer
    {
        private System.IO.Stream _netStream;
        /// <summary>
        /// Shared by every transfer, so transfers on one instance must not run concurrently.
        /// </summary>
        private byte[] _buffer;
        public Pilot_AgentServer(System.IO.Stream netStream) : base(netStream)
        {
            _netStream = netStream;
            _buffer = new byte[256]; 
        }

        protected override int ClientSendFileImpl(MyReadFileCmd cmdData)
        {
            long bytesToRead = cmdData.FileLength;
            int bytes = 0;
            int bytesTotal = 0;

            // FileMode.Create truncates an existing file. Example: a FileLength of 600 reads at
            // most 256, 256 and 88 bytes, and the loop breaks once bytesToRead reaches 0. A
            // FileLength of 0 requests 0 bytes, so an empty file is created.
            using (var f = new System.IO.FileStream(ResolveFilePath(cmdData.FileName), System.IO.FileMode.Create))
            {
                while ((bytes = _netStream.Read(_buffer, 0, (int)Math.Min(_buffer.Length, bytesToRead))) > 0)
                {
                    f.Write(_buffer, 0, bytes);
                    bytesToRead -= bytes;
                    bytesTotal += bytes;

                    if (bytesToRead <= 0)
                        break;
                }
            }
            // If the stream ends early, fewer than FileLength bytes are stored and the shorter
            // count is returned.
            return bytesTotal;
        }

        protected override long ClientReceiveFileLength(MyReadFileCmd cmdData)
        {
            // FileInfo.Length throws FileNotFoundException when the resolved file does not exist.
            return new System.IO.FileInfo(ResolveFilePath(cmdData.FileName)).Length;
        }

        protected override int ClientReceiveFileImpl(MyReadFileCmd cmdData)
        {
            long bytesToRead = cmdData.FileLength;
            int bytes = 0;
            int bytesTotal = 0;

            using (var f = new System.IO.FileStream(ResolveFilePath(cmdData.FileName), System.IO.FileMode.Open))
            {
                // The loop runs to end of file, so the whole file is sent regardless of
                // FileLength.
                while ((bytes = f.Read(_buffer, 0, _buffer.Length)) > 0)
                {
                    _netStream.Write(_buffer, 0, bytes);
                    bytesToRead -= bytes;
                    bytesTotal += bytes;
                }
            }
            return bytesTotal;
        }

        private static string ResolveFilePath(string fileName)
        {
            string baseDir = PilotAppLoader.Default.StartupDir;
            string combined = System.IO.Path.Combine(baseDir, fileName);
            // An empty StartupDir falls back to the current directory.
            string fullBase = System.IO.Path.GetFullPath(baseDir.Length == 0 ? "." : baseDir);
            string fullPath = System.IO.Path.GetFullPath(combined);
            // The trailing separator keeps a sibling such as base2 from matching a base directory
            // named base.
            if (!fullBase.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
                fullBase += System.IO.Path.DirectorySeparatorChar;
            // Example: with base C:\app, the fileName ..\x normalizes to C:\x, which lacks the
            // C:\app\ prefix and throws. An absolute fileName replaces the base in Path.Combine
            // and is checked the same way. The comparison ignores case.
            if (!fullPath.StartsWith(fullBase, StringComparison.OrdinalIgnoreCase))
                throw new UnauthorizedAccessException($"Access to the path '{fileName}' is denied.");
            return fullPath;
        }

        protected override int ClientReadDataImpl(MyReadDataCmd cmdData)
        {
            long bytesToRead = cmdData.BlockLength;
            int bytes = 0;
            int bytesTotal = 0;

            // The block sent is a new zero-filled array of BlockLength bytes, written to the
            // network in chunks of at most 256 bytes.
            using (var mem = new System.IO.MemoryStream(new byte[bytesToRead]))
            {
                while (bytesToRead > 0 && ((bytes = mem.Read(_buffer, 0, (bytesToRead > _buffer.Length) ? _buffer.Length : (int)bytesToRead)) > 0))
                {
                    _netStream.Write(_buffer, 0, bytes);
                    bytesToRead -= bytes;
                    bytesTotal += bytes;
                }
            }
            return bytesTotal;
        }

        protected override byte[] ClientReadDataAsn1Impl(MyReadDataCmd cmdData, byte[] asn1data)
        {
            Asn1Node asn1;
            using (var mem = new System.IO.MemoryStream(asn1data))
            {
                // Parses one ASN.1 node from the payload, logs its type, class, form and XML view,
                // then returns the node re-encoded.
                asn1 = Asn1Node.ReadNode(mem);
                XElement el = asn1.ToXElement();

                ProtoLog.Info(String.Format("  ASN1 (0x{0:X}, {1}, {2})\r\n{3}", (int)asn1.NodeType, asn1.TagClass, asn1.TagForm, el.ToString()));
            }

            return asn1.GetBytes();
        }

        protected override int ClientWriteDataImpl(MyReadDataCmd cmdData)
        {
            long bytesToRead = cmdData.BlockLength;
            int bytes = 0;
            int bytesTotal = 0;

            // Consumes up to BlockLength bytes from the network into a memory stream and returns
            // how many arrived.
            using (var mem = new System.IO.MemoryStream(new byte[bytesToRead]))
            {
                while (bytesToRead > 0 && ((bytes = _netStream.Read(_buffer, 0, (bytesToRead > _buffer.Length) ? _buffer.Length : (int)bytesToRead)) > 0))
                {
                    mem.Write(_buffer, 0, bytes);
                    bytesToRead -= bytes;
                    bytesTotal += bytes;
                }
            }
            return bytesTotal;
        }

        protected override MyCmdAck DAEMON_Control(MyCmdAction action)
        {
            switch (action)
            {
                case MyCmdAction.DAEMON_CONTROL_START:
                    ProtoLog.Info("CMD Start");
                    DAEMON_ControlStart();
                    break;
                case MyCmdAction.DAEMON_CONTROL_STOP:
                    ProtoLog.Info("CMD Stop");
                    DAEMON_ControlStop();
                    break;
                case MyCmdAction.DAEMON_CONTROL_RESET:
                    ProtoLog.Info("CMD Reset");
                    DAEMON_ControlReset();
                    break;
                case MyCmdAction.DAEMON_BOOTSTRAP:
                    ProtoLog.Info("CMD Bootstrap");
                    DAEMON_Bootstrap();
                    break;
                case MyCmdAction.DAEMON_SHUTDOWN:
                    ProtoLog.Info("CMD Shutdown");
                    DAEMON_Shutdown();
                    break;
                default:
                    // Unknown actions are logged and answered NOT_SUPPORTED; every handled action
                    // answers SUCCESS whatever its helper returns.
                    ProtoLog.Error("Error: Command {0} not supported.", (MyCmdAction)action);
                    return MyCmdAck.NOT_SUPPORTED;
            }

            return MyCmdAck.SUCCESS;
        }

        protected override int ClientWriteHexImpl(MyWriteFlashCmd cmdData)
        {
            // The uploaded block replaces the file at StartupPath, which DAEMON_Bootstrap later
            // loads.
            string filePath = PilotAppLoader.Default.StartupPath; 

            long bytesToWrite = cmdData.BlockLength;
            int bytes = 0;
            int bytesTotal = 0;
            using (System.IO.FileStream fs = new System.IO.FileStream(filePath, System.IO.FileMode.Create))
            {
                while ((bytes = _netStream.Read(_buffer, 0, (int)Math.Min(_buffer.Length, bytesToWrite))) > 0)
                {
                    fs.Write(_buffer, 0, bytes);
                    bytesToWrite -= bytes;
                    bytesTotal += bytes;

                    if (bytesToWrite <= 0)
                        break;
                }
            }
            return bytesTotal;
        }

        protected override int DAEMON_Bootstrap()
        {
            // IsLoaded, not the return value of LoadFrom, decides whether to bootstrap. A nonzero
            // PILOT_Bootstrap result triggers shutdown and unload. Returns 0 in every case.
            PilotAppLoader.Default.LoadFrom(PilotAppLoader.Default.StartupPath);
            if(PilotAppLoader.Default.IsLoaded)
            {
                if(PilotAppLoader.Default.PILOT_Bootstrap() != 0)
                {
                    PilotAppLoader.Default.PILOT_Shutdown();
                    PilotAppLoader.Default.Unload();
                }
            }
            return 0;
        }

        protected override int DAEMON_Shutdown()
        {
            if (PilotAppLoader.Default.IsLoaded)
            {
                PilotAppLoader.Default.PILOT_Shutdown();
                PilotAppLoader.Default.Unload();
            }
            return 0;
        }

        int DAEMON_ControlStart()
        {
            // A loaded domain is bootstrapped again in place; otherwise the full
            // load-and-bootstrap path runs.
            if (PilotAppLoader.Default.IsLoaded)
            {
                PilotAppLoader.Default.PILOT_Bootstrap();
            }
            else
            {
                DAEMON_Bootstrap();
            }
            return 0;
        }

        int DAEMON_ControlStop()
        {
            // Stop shuts the application down but keeps the domain loaded.
            if (PilotAppLoader.Default.IsLoaded)
            {
                PilotAppLoader.Default.PILOT_Shutdown();
            }            
            return 0;
        }

        int DAEMON_ControlReset()
        {
            // Example: with a domain loaded, Stop calls PILOT_Shutdown and IsLoaded stays true.
            // Start then calls PILOT_Bootstrap on the same domain without reloading the assembly.
            DAEMON_ControlStop();
            DAEMON_ControlStart();
            return 0;
        }
    }
}
