/*
 * Wraps one Pilot_App in a MarshalByRefObject, so its PLC lifecycle can be driven by reference
 * from another application domain. LoadAssembly must run first: every other member except
 * PrintDomain and SetWorkingDir forwards to the Pilot_App it creates and throws
 * NullReferenceException before that.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;

namespace PILOT_RT
{
    /// <summary>
    /// whole PLC project runtime
    /// </summary>
    public class Pilot_AppProxy : MarshalByRefObject 
    {
        Assembly	_assembly;
        Pilot_App   _pilotApp;

        public void LoadAssembly(string assemblyPath)
        {
            try
            {


                // The assembly is loaded from a byte array read from the path; any failure, such
                // as a missing file or bad image, surfaces as an InvalidOperationException
                // carrying the original as InnerException.
                _assembly = Assembly.Load(File.ReadAllBytes(assemblyPath));
                _pilotApp = new Pilot_App(_assembly);
            }
            catch (Exception e)
            {
                throw new InvalidOperationException("Proxy", e);
            }
        }

        /// <summary>
        /// Traces the current domain's name, its assembly count and each assembly's CodeBase.
        /// </summary>
        public void PrintDomain()
        {
            var assemblies = AppDomain.CurrentDomain.GetAssemblies();
            Trace.WriteLine(AppDomain.CurrentDomain.FriendlyName + " (" + assemblies.Length + ")");
            foreach (Assembly assembly in assemblies)
            {
                Trace.WriteLine("    " + assembly.CodeBase);
            }
            Trace.WriteLine("");
        }

        #region PILOT bootstrap
        public bool IsLoaded
        {
            get { return _pilotApp.IsLoaded; }
        }
        public int PILOT_Bootstrap()
        {
            return _pilotApp.PILOT_Bootstrap();
        }

        public int PILOT_Shutdown()
        {
            return _pilotApp.PILOT_Shutdown();
        }
        #endregion //PILOT bootstrap


        public int InitResources()
        {
            return _pilotApp.InitResources();
        }
        public int StopResources()
        {
            return _pilotApp.StopResources();
        }

        public int InitTasks()
        {
            return _pilotApp.InitTasks();
        }
        public int StopTasks()
        {
            return _pilotApp.StopTasks();
        }

        public void SetWorkingDir(string baseDir)
        {
            Pilot_App.WorkingDir = baseDir;
        }
    }
}
