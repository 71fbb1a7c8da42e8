/*
 * Loads an IEC application assembly into a separate AppDomain named "PILOT RT" and forwards
 * lifecycle calls to a Pilot_AppProxy created inside it. Default lazily creates one shared loader,
 * and StartupPath and StartupDir must be set before Load. Load checks the file, builds the domain,
 * hooks trace forwarding, then creates the proxy and loads the assembly. Unload drops the whole
 * domain, and IsLoaded reports whether a proxy reference is held.
 */
using System;
using Pilot.Iec61131;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Security;
using System.Security.Policy;

namespace PILOT_RT
{
    public class PilotAppLoader
    {
        public static PilotAppLoader _default = null;
        public static PilotAppLoader Default { get => _default ?? (_default = new PilotAppLoader()); }

        AppDomain rtDomain;
        Pilot_AppProxy _appProxy;
        public string StartupDir { get; set; }
        public string StartupPath
        {get;set;
        }

        private PilotAppLoader()
        {
        }

        public int LoadFrom(string startupPath)
        {
            this.StartupPath = startupPath;
            return Load();
        }

        public int Load()
        {
            string startupPath = StartupPath;
            if (!File.Exists(startupPath))
            {
                // A missing file returns -1 and creates no domain, leaving any earlier state
                // untouched.
                Trace.WriteLine($"File '{Environment.ExpandEnvironmentVariables(startupPath)}' not exist!");
                return -1;
            }
            Trace.WriteLine($"Loading '{startupPath}'");

            FileInfo fileInfo = new FileInfo(startupPath);
            AppDomainSetup setup = new AppDomainSetup();
            // The new domain reuses this process's base directory and configuration file, so it
            // probes for assemblies in the same place.
            setup.ApplicationBase = AppDomain.CurrentDomain.BaseDirectory;
            setup.DisallowBindingRedirects = false;
            setup.DisallowCodeDownload = true;
            setup.ConfigurationFile = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;

            this.rtDomain = AppDomain.CreateDomain("PILOT RT", null, setup);
            // Trace forwarding is hooked before the proxy is created, so output from loading the
            // assembly already reaches this domain's listeners.
            CrossDomainTraceHelper.StartListening(rtDomain);
            Type appProxyType = typeof(Pilot_AppProxy);
            this._appProxy = (Pilot_AppProxy)rtDomain.CreateInstanceAndUnwrap(appProxyType.Assembly.FullName, appProxyType.FullName);
            this._appProxy.LoadAssembly(startupPath);
            this._appProxy.SetWorkingDir(StartupDir);
            Trace.WriteLine($"Assembly '{fileInfo.FullName}' loaded!");
            Trace.WriteLine($"  Timestamp=\"{fileInfo.LastWriteTime}\"");
            return 0;
        }

        public void Unload()
        {
            if(this.rtDomain == null)
                return;

            AppDomain.Unload(this.rtDomain);
            rtDomain = null;
            _appProxy = null;
            // Forces a full collection and waits for finalizers, so objects left from the unloaded
            // domain's proxies are finalized before returning.
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        public bool IsLoaded
        {
            get { return _appProxy!=null; }
        }

        public int PILOT_Bootstrap()
        {
            // These forwarders require a loaded domain; after Unload, or before any load,
            // _appProxy is null.
            return this._appProxy.PILOT_Bootstrap();
        }

        public int PILOT_Shutdown()
        {
            return this._appProxy.PILOT_Shutdown();
        }

        public int InitResources()
        {
            return this._appProxy.InitResources();
        }

        public int StopResources()
        {
            return this._appProxy.StopResources();
        }

        public int InitTasks()
        {
            return this._appProxy.InitTasks();
        }

        public int StopTasks()
        {
            return this._appProxy.StopTasks();
        }

        public void SetWorkingDir(string baseDir)
        {
            _appProxy.SetWorkingDir(baseDir);
        }
    }
}
