/*
 * Returns the larger of two inputs for each elementary type. __Process returns the value directly.
 * __Process_ENO writes it to OUT and returns a flag that is constant true for the integer and BOOL
 * overloads. For REAL and LREAL the flag is false when either argument's raw bits match a listed
 * pattern. IN2 replaces IN1 only when it is strictly greater, so ties and unordered floating
 * comparisons keep IN1.
 */
namespace PILOT_61131
{
    using Pilot.Iec61131;

    [FUNCTION("ANY_ELEMENTARY")]
    public class MAX
    {
        /// <summary>
        /// Ties keep IN1. For integers this makes no difference, since equal values are identical.
        /// </summary>
        public static byte __Process(
            [VAR_INPUT("USINT", true)]
            [NameVisible(false)]
            byte IN1, 
            [VAR_INPUT("USINT", true)]
            [NameVisible(false)] 
            byte IN2)
        {
            byte ret = IN1;

            if (IN2>IN1)
            {
                ret = IN2;
            }

            return ret;
        }

        /// <summary>
        /// With NaN in either argument IN2&gt;IN1 is false, so IN1 is returned: MAX(NaN, 2.0) is
        /// NaN but MAX(2.0, NaN) is 2.0. MAX(-0.0, 0.0) also returns -0.0, the first argument.
        /// </summary>
        public static double __Process(
            [VAR_INPUT("LREAL", true)]
            [NameVisible(false)]
            double IN1, 
            [VAR_INPUT("LREAL", true)]
            [NameVisible(false)] 
            double IN2)
        {
            double ret = IN1;

            if (IN2>IN1)
            {
                ret = IN2;
            }

            return ret;
        }

        public static short __Process(
            [VAR_INPUT("INT", true)]
            [NameVisible(false)]
            short IN1, 
            [VAR_INPUT("INT", true)]
            [NameVisible(false)]  
            short IN2)
        {
            short ret = IN1;

            if (IN2>IN1)
            {
                ret = IN2;
            }

            return ret;
        }
        
        public static int __Process(
            [VAR_INPUT("DINT", true)]
            [NameVisible(false)]
            int IN1, 
            [VAR_INPUT("DINT", true)]
            [NameVisible(false)]  
            int IN2)
        {
            int ret = IN1;

            if (IN2>IN1)
            {
                ret = IN2;
            }

            return ret;
        }

        public static long __Process(
            [VAR_INPUT("LINT", true)]
            [NameVisible(false)]
            long IN1, 
            [VAR_INPUT("LINT", true)]
            [NameVisible(false)]  
            long IN2)
        {
            long ret = IN1;

            if (IN2>IN1)
            {
                ret = IN2;
            }

            return ret;
        }

        public static sbyte __Process(
            [VAR_INPUT("SINT", true)]
            [NameVisible(false)]
            sbyte IN1, 
            [VAR_INPUT("SINT", true)]
            [NameVisible(false)] 
            sbyte IN2)
        {
            sbyte ret = IN1;

            if (IN2>IN1)
            {
                ret = IN2;
            }

            return ret;
        }

        /// <summary>
        /// Order matters as in the double overload: a NaN in IN2 is dropped, while a NaN in IN1 is
        /// kept.
        /// </summary>
        public static float __Process(
            [VAR_INPUT("REAL", true)]
            [NameVisible(false)]
            float IN1, 
            [VAR_INPUT("REAL", true)]
            [NameVisible(false)]
            float IN2)
        {
            float ret = IN1;

            if (IN2>IN1)
            {
                ret = IN2;
            }

            return ret;
        }

        public static ushort __Process(
            [VAR_INPUT("UINT", true)]
            [NameVisible(false)] 
            ushort IN1, 
            [VAR_INPUT("UINT", true)]
            [NameVisible(false)]
            ushort IN2)
        {
            ushort ret = IN1;

            if (IN2>IN1)
            {
                ret = IN2;
            }

            return ret;
        }

        public static uint __Process(
            [VAR_INPUT("UDINT", true)]
            [NameVisible(false)]
            uint IN1, 
            [VAR_INPUT("UDINT", true)]
            [NameVisible(false)]  
            uint IN2)
        {
            uint ret = IN1;

            if (IN2>IN1)
            {
                ret = IN2;
            }

            return ret;
        }

        public static void __Process(
            ref Any MAX,
            [VAR_INPUT("ANY_ELEMENTARY", true)]
            [NameVisible(false)]
            ref Any IN1, 
            [VAR_INPUT("ANY_ELEMENTARY", true)]
            [NameVisible(false)]  
            ref Any IN2
        )
        {
        }
        /// <summary>
        /// OR gives the maximum of two booleans when false counts as below true, so no input
        /// combination fails.
        /// </summary>
        public static bool __Process_ENO(
            out bool OUT,
            [VAR_INPUT("BOOL")]
            [NameVisible(false)]
            bool IN1,
            [VAR_INPUT("BOOL")]
            [NameVisible(false)] 
            bool IN2
        )
		{
            OUT = IN1|IN2;
            bool ENO = true;
            return ENO;
		}
        /// <summary>
        /// Every pair of integers has a maximum, so this and the other integer overloads fix the
        /// flag at true.
        /// </summary>
        public static bool __Process_ENO(
            out byte OUT,
            [VAR_INPUT("USINT")]
            [NameVisible(false)]
            byte IN1,
            [VAR_INPUT("USINT")]
            [NameVisible(false)]
            byte IN2
        )
		{
            OUT = IN1;

            if (IN2>IN1)
            {
                OUT = IN2;
            }
            bool ENO = true;
            return ENO;
		}
        public static bool __Process_ENO(
            out double OUT,
            [VAR_INPUT("LREAL")]
            [NameVisible(false)]
            double IN1,
            [VAR_INPUT("LREAL")]
            [NameVisible(false)] 
            double IN2
        )
		{
            // OUT is assigned before any bit test, so a false flag still comes with the result of
            // the same IN2>IN1 rule.
            unsafe
            {
                OUT = IN1;

                if (IN2>IN1)
                {
                    OUT = IN2;
                }

                // Reads each double's eight bytes as a ulong without conversion. Only an exact
                // match with one of the three constants clears the flag, and unlike LIMIT there is
                // no ordering test between the inputs.
                ulong arg1 = *((ulong*)((void*)(&IN1)));
                ulong arg2 = *((ulong*)((void*)(&IN2)));

                bool ENO;
              
                if ((arg1 == 0x7FF0000000000000) ||
                    (arg1 == 0xFFF0000000000000) ||
                    (arg1 == 0xFFF8000000000000) ||
                    (arg2 == 0x7FF0000000000000) ||
                    (arg2 == 0xFFF0000000000000) ||
                    (arg2 == 0xFFF8000000000000))
                {
                    ENO = false;
                }
                else
                {
                    ENO = true;
                }

                return ENO;
            }
		}
        public static bool __Process_ENO(out 
            short OUT, 
            [VAR_INPUT("INT")]
            [NameVisible(false)] 
            short IN1, 
            [VAR_INPUT("INT")]
            [NameVisible(false)]  
            short IN2)
		{
            OUT = IN1;

            if (IN2>IN1)
            {
                OUT = IN2;
            }

            bool ENO = true;

            return ENO;
		}
        public static bool __Process_ENO(out 
            int OUT,
            [VAR_INPUT("DINT")]
            [NameVisible(false)]
            int IN1, 
            [VAR_INPUT("DINT")]
            [NameVisible(false)]  
            int IN2)
		{
            OUT = IN1;
            if (IN2>IN1)
            {
                OUT = IN2;
            }
            bool ENO = true;
            return ENO;
		}
        public static bool __Process_ENO(
            out long OUT, 
            [VAR_INPUT("DINT")]
            [NameVisible(false)]
            long IN1, 
            [VAR_INPUT("DINT")]
            [NameVisible(false)]  
            long IN2)
		{
            OUT = IN1;

            if (IN2>IN1)
            {
                OUT = IN2;
            }

            bool ENO = true;

            return ENO;
		}
        public static bool __Process_ENO(
            out sbyte OUT, 
            [VAR_INPUT("SINT")]
            [NameVisible(false)]
            sbyte IN1, 
            [VAR_INPUT("SINT")]
            [NameVisible(false)] 
            sbyte IN2)
		{
            OUT = IN1;

            if (IN2>IN1)
            {
                OUT = IN2;
            }

            bool ENO = true;
            
            return ENO;
		}
        public static bool __Process_ENO(
            out float OUT, 
            [VAR_INPUT("REAL")]
            [NameVisible(false)]
            float IN1, 
            [VAR_INPUT("REAL")]
            [NameVisible(false)]  
            float IN2)
		{
            // OUT gets the comparison result first, and the flag is then decided from the raw bits
            // of both inputs.
            unsafe
            {
                OUT = IN1;
                if (IN2>IN1)
                {
                    OUT = IN2;
                }

                uint arg1 = *((uint*)((void*)(&IN1)));
                uint arg2 = *((uint*)((void*)(&IN2)));

                bool ENO;
                // Masking off the top bit makes each first test match two patterns, and the exact
                // 0xFFC00000 test adds a third.
                if ((((arg1)&0x7FFFFFFF)==0x7F800000)||((arg1)==0xFFC00000)||
                    (((arg2)&0x7FFFFFFF)==0x7F800000)||((arg2)==0xFFC00000))
                {
                    ENO = false;
                }
                else
                {
                    ENO = true;
                }

                return ENO;
            }
		}
        public static bool __Process_ENO(
            out ushort OUT, 
            [VAR_INPUT("UINT")]
            [NameVisible(false)]
            ushort IN1, 
            [VAR_INPUT("UINT")]
            [NameVisible(false)]
            ushort IN2)
		{
            OUT = IN1;

            if (IN2>IN1)
            {
                OUT = IN2;
            }

            bool ENO = true;
            
            return ENO;
		}
        public static bool __Process_ENO(
            out uint OUT, 
            [VAR_INPUT("UDINT")]
            [NameVisible(false)]
            uint IN1, 
            [VAR_INPUT("UDINT")]
            [NameVisible(false)] 
            uint IN2)
		{
            OUT = IN1;

            if (IN2>IN1)
            {
                OUT = IN2;
            }

            bool ENO = true;
            
            return ENO;
		}
        public static bool __Process_ENO(
            out ulong OUT, 
            [VAR_INPUT("UDINT")]
            [NameVisible(false)]
            ulong IN1, 
            [VAR_INPUT("UDINT")]
            [NameVisible(false)]  
            ulong IN2)
		{
            OUT = IN1;

            if (IN2 > IN1)
            {
                OUT = IN2;
            }

            bool ENO = true;
            
            return ENO;
		}
    }
}
