using System.Diagnostics;
using Pilot.Iec61131;
using PILOT_61131;

namespace Pilot_App
{
    /// <summary>
    /// The resource of the example program, as the engineering tool emits it: static RInit, Init and Exec.
    /// </summary>
    [RESOURCE]
    public class RESOURCE1
    {
        public static short SETPOINT;

        public static void RInit() { }

        public static void Init()
        {
            SETPOINT = 50;
        }

        public static void Exec() { }
    }

    /// <summary>
    /// A cyclic task of 100 ms: counts its cycles with CTU, ramps a value clamped by LIMIT and
    /// traces what it computes.
    /// </summary>
    [TASK]
    public class TASK1
    {
        public uint Flags;
        public string Name = "TASK1";
        public int Delay = 0;
        public short Unit = 0;      // msec
        public short Type = 2;      // cyclic
        public short EventId = 0;
        public short Priority = 0;
        public int Interval = 100;

        private readonly CTU counter = new CTU();

        public void RInit() { }

        public void Init()
        {
            counter.PV = 1000;
        }

        public void Exec()
        {
            counter.CU = !counter.CU;
            counter.__Process();
            var value = LIMIT.__Process((short)0, (short)(counter.CV * 10), RESOURCE1.SETPOINT);
            Trace.WriteLine(string.Format("TASK1 cycle {0}: value={1}", counter.CV, value));
        }
    }
}
