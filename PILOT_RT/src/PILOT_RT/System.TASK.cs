/*
 * Times task cycles with one Stopwatch per key object, guarded by a single lock: PROLOG starts or
 * restarts the key's stopwatch, and EPILOG stops it.
 */
using Pilot.Iec61131;
using System.Collections.Generic;
using System.Diagnostics;




namespace PILOT_RT
{
    public class TASK
    {
        static object _lock = new object();
        static Dictionary<object, Stopwatch> _perfTimer = new Dictionary<object, Stopwatch>();

        public static int PROLOG([VAR_INPUT("__POINTER")] object IN)
        {
            lock (_lock)
            {
                if (_perfTimer.ContainsKey(IN))
                { 
                    _perfTimer[IN].Restart();
                    return 0;
                }
                _perfTimer[IN] = Stopwatch.StartNew();
                return 0;
            }
        }

        public static int EPILOG([VAR_INPUT("__POINTER")] object IN)
        {
            lock (_lock)
            {
                // An object never passed to PROLOG has no entry, and the indexer throws
                // KeyNotFoundException.
                _perfTimer[IN].Stop();
                var duration = _perfTimer[IN].ElapsedTicks;
                return 0;
            }
        }


    }
}
