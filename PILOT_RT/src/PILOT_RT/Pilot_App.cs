/*
 * Loads a compiled PLC assembly, finds its resource, task and I/O driver types by attribute, and
 * drives the PLC lifecycle over them. PILOT_Bootstrap harvests types, then runs InitResources,
 * InitTasks and StartTasks, each only while the previous status is 0; PILOT_Shutdown runs
 * StopTasks and then StopResources. Resource methods are invoked with no instance, while each task
 * gets an instance and its own thread looping in TaskCycle between RtTaskInfo's prolog and epilog.
 * The taskInfos field doubles as the loaded flag.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using Pilot.Iec61131;

namespace PILOT_RT
{
    [Serializable]
    public class Pilot_App
    {
        /// <summary>
        /// Maps each assembly attribute type to the property read from it; the name is also the
        /// printed label, so AssemblyFileVersionAttribute prints as Version="...".
        /// </summary>
        private readonly Dictionary<Type, string> attrs = new Dictionary<Type, string> {
            { typeof(AssemblyTitleAttribute), "Title"},
            { typeof(AssemblyDescriptionAttribute), "Description"},
            { typeof(AssemblyConfigurationAttribute), "Configuration"},
            { typeof(AssemblyCompanyAttribute), "Company"},
            { typeof(AssemblyProductAttribute), "Product"},
            { typeof(AssemblyCopyrightAttribute), "Copyright"},
            { typeof(AssemblyTrademarkAttribute), "Trademark"},
            { typeof(AssemblyCultureAttribute), "Culture"},
            { typeof(AssemblyFileVersionAttribute), "Version"}
        };

        private Dictionary<Type, RESOURCE> resTypes;   //harvested resource types; key - resource type, value - resource attribute

        private Dictionary<Type, Pilot.Iec61131.TASK> taskTypes = null;      //harvested task types; key - task type, value - task attribute

        private Dictionary<Type, PROGRAM> programTypes = null; //harvested program types; key - program type, value - program attribute

        private Dictionary<Type, FUNCTION> functionTypes = null;  //harvested function types; key - function type, value - function attribute

        private Dictionary<Type, FUNCTION_BLOCK> functionBlockTypes = null;   //harvested FB types; key - FB type, value - FB attribute

        private Dictionary<Type, IODriver> ioDriverTypes = null;      //harvested I/O driver types; key - driver type, value - driver attribute

        /// <summary>
        /// InitResources records a null entry per resource type, and StopResources passes that
        /// entry back as the Invoke target.
        /// </summary>
        private Dictionary<Type, object> resInstances     = null;  //resource instances

        private List<RtTaskInfo> taskInfos            = null;  //runtime tasks information



        Assembly	assembly;

        /// <summary>
        /// Static hooks shared by every Pilot_App in the app domain: InitResources calls RInit,
        /// Init and Process after each resource's matching method, and StopResources calls Destroy
        /// after each resource's Destroy.
        /// </summary>
        public static Action Init { get; set; }
        public static Action RInit { get; set; }
        public static Action Destroy { get; set; }
        public static Action Process { get; set; }

        public static string WorkingDir { get; set; } = Environment.CurrentDirectory;

        public Pilot_App(Assembly assembly)
        {
            this.assembly = assembly;
            PrintAssemblyInfo();
        }

        
        /// <summary>
        /// Scans all assembly types once per attribute kind, keying each dictionary by type with
        /// its attribute as value; tasks are sorted by type name first. Creating empty resInstances
        /// and taskInfos makes IsLoaded true. Always returns 0.
        /// </summary>
        int LoadAssemblyCore()
        {
            Trace.WriteLine("PLC configuration processing ...");

            resTypes = ( assembly.GetTypes().Where(x => x.GetCustomAttribute<RESOURCE>() != null ).ToDictionary(x => x, x => x.GetCustomAttribute<RESOURCE>()) );
            if (!resTypes.Any())
                Trace.WriteLine("  No resource found!");

            foreach (var res in resTypes.Keys)
                Trace.WriteLine(string.Format("  Resource {0} found!", res.Name));

            taskTypes =  assembly.GetTypes().Where(x => x.GetCustomAttribute<Pilot.Iec61131.TASK>() != null).OrderBy(x => x.Name).ToDictionary(x => x, x => x.GetCustomAttribute<Pilot.Iec61131.TASK>());
            if (!taskTypes.Any())
                Trace.WriteLine("  No task found!");

            foreach (var task in taskTypes.Keys)
                Trace.WriteLine(string.Format("  Task {0} found!", task.Name));

            programTypes = (assembly.GetTypes().Where(x => x.GetCustomAttribute<PROGRAM>() != null).ToDictionary(x => x, x => x.GetCustomAttribute<PROGRAM>()));
            functionTypes = (assembly.GetTypes().Where(x => x.GetCustomAttribute<FUNCTION>() != null).ToDictionary(x => x, x => x.GetCustomAttribute<FUNCTION>()));
            functionBlockTypes = (assembly.GetTypes().Where(x => x.GetCustomAttribute<FUNCTION_BLOCK>() != null).ToDictionary(x => x, x => x.GetCustomAttribute<FUNCTION_BLOCK>()));
            ioDriverTypes = (assembly.GetTypes().Where(x => x.GetCustomAttribute<IODriver>() != null).ToDictionary(x => x, x => x.GetCustomAttribute<IODriver>()));
            foreach (var drv in ioDriverTypes.Keys)
                Trace.WriteLine(string.Format("  IO Driver {0} found!", drv.Name));

            resInstances    = new Dictionary<Type, object>();
            taskInfos       = new List<RtTaskInfo>();

            Trace.WriteLine("");

            return 0;
        }

        /// <summary>
        /// An attribute the assembly lacks, or a property not found by that name, is skipped
        /// without output.
        /// </summary>
        private void PrintAssemblyInfo()
        {
            foreach (var item in attrs)
            {
                var attr = assembly.GetCustomAttribute(item.Key);
                var prop = item.Key.GetProperty(item.Value);
                if (attr != null && prop != null)
                    Trace.WriteLine(string.Format("  {0}=\"{1}\"", item.Value, prop.GetValue(attr)));
            }
            Trace.WriteLine("");
        }

        #region PILOT bootstrap
        /// <summary>
        /// True from harvest until PILOT_Shutdown, so a later PILOT_Bootstrap harvests and starts again.
        /// </summary>
        public bool IsLoaded
        {
            get { return taskInfos != null; }
        }
        /// <summary>
        /// Returns -1 if already loaded; otherwise returns the status of the last step that ran.
        /// </summary>
        public int PILOT_Bootstrap()
        {
            if (IsLoaded)
                return -1;

            LoadAssemblyCore();

            int status = InitResources();

            if (status == 0)
                status = InitTasks();

            if (status == 0)
                status = StartTasks();
            return status;
        }

        /// <summary>
        /// Returns -1 if not loaded. Tasks stop before resources, and taskInfos is nulled whatever
        /// the status, so IsLoaded turns false and the next PILOT_Bootstrap harvests again.
        /// </summary>
        public int PILOT_Shutdown()
        {
            if (!IsLoaded)
                return -1;

            int status = StopTasks();

            if (status == 0)
                status = StopResources();

            taskInfos = null;
            return status;

        }
        #endregion //PILOT bootstrap



        #region PILOT Initialization
        /// <summary>
        /// Each resource type must declare public RInit, Init and Exec; for a missing one GetMethod
        /// returns null and the following Invoke throws. With a null instance they run as static
        /// methods, in the order RInit, Init, then one initial Exec, each followed by its static
        /// hook when set.
        /// </summary>
        public int InitResources()
        {
            if(!IsLoaded)
                return -1;

            Trace.WriteLine("Create and initialize resources...");
            foreach (var key in this.resTypes.Keys)
            {
                Trace.Write(string.Format("  {0} ... ", key.Name));
                var resType = key;
                object instance = null;

                // Add throws on a type already recorded, so this runs once per harvest until
                // StopResources clears the map.
                resInstances.Add(resType, instance);


                
                var met = resType.GetMethod("RInit");
                met.Invoke(instance, new object[] { });
                if (RInit != null)
                    RInit();
                met = resType.GetMethod("Init");
                met.Invoke(instance, new object[] { });
                if (Init != null)
                    Init();
                
                met = resType.GetMethod("Exec");
                met.Invoke(instance, null); //initial call
                if (Process != null)
                    Process();

                Trace.WriteLine("  OK!");
            }
            
            return 0;
        }
        #endregion //PILOT Initialization

        #region PILOT Termination
        public int StopResources()
        {
            if(!IsLoaded)
                return -1;

            Trace.WriteLine("Terminating resources...");
            foreach(var key in resTypes.Keys)
            {
                Trace.Write(string.Format("  {0} ... ", key.Name));

                var instance = this.resInstances[key];
                // Destroy is optional, unlike the init methods; a type without it is skipped, but
                // the static Destroy hook still runs.
                var met = key.GetMethod("Destroy");
                if (met != null)
                    met.Invoke(instance, new object[] { });
                if (Destroy != null)
                    Destroy();

                Trace.WriteLine("  OK!");
            }

            // With both maps empty, a repeated StopResources before a new harvest touches no
            // resource and returns 0.
            resTypes.Clear();
            resInstances.Clear();
            return 0;
        }
        #endregion PILOT Termination

        #region PILOT Task initialization

        /// <summary>
        /// Instantiates each task type with its parameterless constructor and adds it to taskInfos
        /// in taskTypes order, the order StartTasks follows. Each type needs public RInit and Init
        /// methods and a public Flags field accepting a uint, set to 0 after Init.
        /// </summary>
        public int InitTasks()
        {
            if (!IsLoaded)
                return -1;

            Trace.WriteLine("Create and initialize tasks...");
            foreach (var key in taskTypes.Keys)
            {
                Trace.Write(string.Format("  {0} ... ", key.Name));

                var instance = Activator.CreateInstance(key);
                taskInfos.Add(new RtTaskInfo {
                    Type = key,
                    Instance = instance,
                    Name = key.Name
                });

                var met = key.GetMethod("RInit");
                met.Invoke(instance, new object[] { });

                met = key.GetMethod("Init");
                met.Invoke(instance, new object[] { });

                var field = key.GetField("Flags");
                field.SetValue(instance, 0u);

                Trace.WriteLine("  OK!");
            }
            return 0;
        }
        #endregion PILOT Task initialization

        #region PILOT Task start

        /// <summary>
        /// Each task type needs public fields Delay, Unit, Type, EventId, Priority and Interval; a
        /// missing one leaves a null FieldInfo and GetValue throws. All task threads run at Normal
        /// priority; Prio is only stored.
        /// </summary>
        public int StartTasks()
        {
            if (!IsLoaded)
                return -1;

            Trace.WriteLine("Starting tasks...");
            foreach (var taskInfo in taskInfos)
            {
                Trace.Write(string.Format("  {0} ... ", taskInfo.Name));

                var instance = taskInfo.Instance;
                var type = taskInfo.Type;
                var fldDelay = type.GetField("Delay");
                var fldUnit = type.GetField("Unit");
                var fldType = type.GetField("Type");
                var fldEvent = type.GetField("EventId");
                var fldPriority = type.GetField("Priority");
                var fldInterval = type.GetField("Interval");


                var ctSrc = new CancellationTokenSource();
                //create runtime task
                var thr = new Thread(() =>
                {
                    TaskCycle(taskInfo, resTypes.Keys.ToArray());
                })
                {
                    Name = taskInfo.Name,
                    Priority = ThreadPriority.Normal
                };
                taskInfo.ThreadObject = thr;
                taskInfo.CtSrc = ctSrc;
                taskInfo.Cnt = 0;
                taskInfo.Are = RtResource.PILOT_GetEvent(taskInfo.EventId);
                taskInfo.Delay = Convert.ToInt32(fldDelay.GetValue(instance));
                // The stored number becomes the enum member with that value, e.g. Unit 3 is sec
                // and Type 2 is Cyclic.
                taskInfo.UnitKind = (__PILOT_TASK_UNIT_KIND)Convert.ToInt16(fldUnit.GetValue(instance));
                taskInfo.TypeKind = (__PILOT_TASK_KIND)Convert.ToInt16(fldType.GetValue(instance));
                taskInfo.EventId = Convert.ToInt16(fldEvent.GetValue(instance));
                taskInfo.Prio = Convert.ToInt16(fldPriority.GetValue(instance));
                taskInfo.Period = Convert.ToInt32(fldInterval.GetValue(instance));
                // Fetched with the EventId read above; the registry creates the event on first
                // request, so tasks with the same EventId share one AutoResetEvent.
                taskInfo.Are = RtResource.PILOT_GetEvent(taskInfo.EventId);

                Trace.WriteLine("  OK!");

                // Started only after every taskInfo field is set, so TaskCycle reads a complete
                // record.
                thr.Start();
            }

            Trace.WriteLine("Success!");
            return 0;
        }

        #endregion PILOT Task start

        #region PILOT Task termination

        /// <summary>
        /// Per task: cancels the token and sets the event so a thread blocked in the prolog wakes
        /// into the cancellation check, waits up to one second, then aborts the thread and calls
        /// Destroy if declared. taskInfos is emptied but stays non-null, so IsLoaded stays true
        /// until PILOT_Shutdown.
        /// </summary>
        public int StopTasks()
        {
            if(!IsLoaded)
                return -1;

            Trace.WriteLine("Terminating tasks...");
            foreach (var taskInfo in taskInfos)
            {
                Trace.Write(string.Format("  {0} ... ", taskInfo.Name));

                var instance = taskInfo.Instance;
                var thr = taskInfo.ThreadObject;
                var type = taskInfo.Type;

                taskInfo.CtSrc.Cancel();
                if(taskInfo.Are != null)
                    taskInfo.Are.Set();
                thr.Join(1000);
                thr.Abort();

                var destroy = type.GetMethod("Destroy");
                if (destroy != null)
                    destroy.Invoke(instance, new object[] { });

                Trace.WriteLine("  OK!");
            }
            taskInfos.Clear();

            Trace.WriteLine("Success!");
            return 0;
        }
        #endregion PILOT Task termination

        /// <summary>
        /// Runs on the task thread until cancelled or until Exec throws. The token is checked after
        /// the prolog, so a task released from its event wait by StopTasks leaves without one more
        /// Exec.
        /// </summary>
        static void TaskCycle(RtTaskInfo rtTask, Type[] resTypes)
        {
            var ctSrc = rtTask.CtSrc;
            var taskInstance = rtTask.Instance;


            
            var type = taskInstance.GetType();


            Trace.WriteLine(string.Format("  Starting {0} ... ", type.Name));
            var met = type.GetMethod("Exec");

            bool forever = true;
            try
            {
                while (forever)
                {

                    RtTaskInfo.PILOT_TaskProlog(rtTask);

                    ctSrc.Token.ThrowIfCancellationRequested();
                    met.Invoke(taskInstance, null); //call
                    rtTask.Cnt++;

                    RtTaskInfo.PILOT_TaskEpilog(rtTask);
                }
            }
            catch (OperationCanceledException)
            {
                Trace.WriteLine(string.Format("  Terminating {0} ... ", type.Name));
            }

            catch (Exception e)
            {
                // Exec runs by reflection, so its own exception arrives wrapped; the loop traces
                // each message down to the original, then the thread ends without another cycle.
                while (e != null)
                {
                    Trace.WriteLine(e.Message);
                    e = e.InnerException;
                }
            }

        }
    }
}
