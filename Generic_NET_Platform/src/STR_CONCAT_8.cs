/*
 * Joins up to eight string inputs into one zero-terminated byte buffer output. __Init must run
 * before __Process. It gives every input an empty byte array, so unset inputs read as empty
 * strings, and it sizes OUT. __Process converts each input with StringHelper.GetParam,
 * concatenates them in order IN1..IN8, and writes the result into OUT.
 */
using Pilot.Iec61131;
using Generic_NET_Platform;
using System;

namespace Generic_NET_Platform
{
    [FUNCTION_BLOCK]
    public class STR_CONCAT_8
    {
        [VAR_INPUT("STRING")]
        public object IN1;

        [VAR_INPUT("STRING")]
        public object IN2;

        [VAR_INPUT("STRING")]
        public object IN3;

        [VAR_INPUT("STRING")]
        public object IN4;

        [VAR_INPUT("STRING")]
        public object IN5;

        [VAR_INPUT("STRING")]
        public object IN6;

        [VAR_INPUT("STRING")]
        public object IN7;

        [VAR_INPUT("STRING")]
        public object IN8;

        [VAR_OUTPUT("STRING")]
        public byte[] OUT;



        public void __Init()
        {
            IN1 = Array.Empty<byte>();
            IN2 = Array.Empty<byte>();
            IN3 = Array.Empty<byte>();
            IN4 = Array.Empty<byte>();
            IN5 = Array.Empty<byte>();
            IN6 = Array.Empty<byte>();
            IN7 = Array.Empty<byte>();
            IN8 = Array.Empty<byte>();
            // A 255-byte buffer holds at most 254 characters plus the terminating zero.
            OUT = new byte[255];
        }

        public void __RInit()
        {
        }

        public void __Destroy()
        {
        }

        public void __Process()
        {
            string p1 = StringHelper.GetParam(ref IN1, "IN1");
            string p2 = StringHelper.GetParam(ref IN2, "IN2");
            string p3 = StringHelper.GetParam(ref IN3, "IN3");
            string p4 = StringHelper.GetParam(ref IN4, "IN4");
            string p5 = StringHelper.GetParam(ref IN5, "IN5");
            string p6 = StringHelper.GetParam(ref IN6, "IN6");
            string p7 = StringHelper.GetParam(ref IN7, "IN7");
            string p8 = StringHelper.GetParam(ref IN8, "IN8");
            string concat = String.Join("", p1, p2, p3, p4, p5, p6,p7,p8);
            // Text longer than 254 ANSI bytes is cut. For example, eight 40-character inputs give
            // 320 characters, and only the first 254 reach OUT.
            StringHelper.ToArray(concat, ref OUT);
        }



    }
    
    
}
