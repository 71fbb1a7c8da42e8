/*
 * Collects standalone IEC functions and function blocks for the runtime. They cover REAL math
 * helpers that compute in double through System.Math and narrow back to float, condition
 * pass-through functions, a process exit, a 24-slot single-harmonic amplitude block, a
 * two-threshold switch, fixed-size byte string buffers read out as text, and integer and REAL
 * arithmetic whose results follow C# type promotion. Functions are static __Process methods that
 * keep no state. Function blocks keep inputs, outputs and history in fields between __Process
 * calls, and Fourier needs __Init first because that is where its arrays are allocated.
 */
using System;
using System.Runtime.InteropServices;
using System.Diagnostics;
using Pilot.Iec61131;

namespace PILOT_ELC_LIB
{
    #region UFC

    [FUNCTION("BOOL")]
    public class EXIT
    {
        /// <summary>
        /// Environment.Exit ends the process with exit code 1 and does not return, so true is never
        /// delivered. With EN false the call just returns false.
        /// </summary>
        public static bool __Process(bool EN)
        {
            if (!EN)
            {
                return false;
            }
            Environment.Exit(1);
            return true;
        }
    }

    [FUNCTION("REAL")]
    public class DEG_TO_RAD
    {
        public static float __Process([VAR_INPUT("REAL")] float IN1)
        {
            // Multiplies by pi as a float over 180, so 180 becomes 3.1415927.
            return IN1 * 3.1415927f / 180f;
        }
    }

    [FUNCTION("REAL")]
    public class FAST_MOD
    {
        public static float __Process([VAR_INPUT("REAL")] float IN1, [VAR_INPUT("REAL")] float IN2)
        {
            // A zero divisor returns 0 instead of a NaN result.
            if (IN2 == 0f)
            {
                return 0f;
            }
            // The int cast truncates toward zero, so the result takes the sign of IN1. For -7 and
            // 3 the quotient -2.33 becomes -2, and the result is -7 + 6 = -1.
            return IN1 - (int)(IN1 / IN2) * IN2;
        }
    }

    [FUNCTION("REAL")]
    public class FAST_EXPT
    {
        public static float __Process([VAR_INPUT("REAL")] float IN1, [VAR_INPUT("REAL")] float IN2)
        {
            // Math.Pow gives NaN for a negative base with a non-integer exponent. Narrowing the
            // double result to float turns values beyond float range into infinity.
            return (float)Math.Pow(IN1, IN2);
        }
    }

    [FUNCTION("REAL")]
    public class FAST_SQRT
    {
        public static float __Process([VAR_INPUT("REAL")] float IN)
        {
            // A negative input yields NaN.
            return (float)Math.Sqrt(IN);
        }
    }

    [FUNCTION("REAL")]
    public class FAST_SIN
    {
        public static float __Process([VAR_INPUT("REAL")] float IN)
        {
            // The angle is in radians; DEG_TO_RAD and RAD_TO_DEG convert to and from degrees.
            return (float)Math.Sin(IN);
        }
    }

    [FUNCTION("REAL")]
    public class FAST_COS
    {
        public static float __Process([VAR_INPUT("REAL")] float IN)
        {
            return (float)Math.Cos(IN);
        }
    }

    [FUNCTION("REAL")]
    public class FAST_TAN
    {
        public static float __Process([VAR_INPUT("REAL")] float IN)
        {
            return (float)Math.Tan(IN);
        }
    }

    [FUNCTION("REAL")]
    public class FAST_ASIN
    {
        public static float __Process([VAR_INPUT("REAL")] float IN)
        {
            // Inputs outside -1 to 1 yield NaN, and the result is in radians.
            return (float)Math.Asin(IN);
        }
    }

    [FUNCTION("REAL")]
    public class FAST_ACOS
    {
        public static float __Process([VAR_INPUT("REAL")] float IN)
        {
            // Inputs outside -1 to 1 yield NaN, and the result is in radians.
            return (float)Math.Acos(IN);
        }
    }

    [FUNCTION("REAL")]
    public class FAST_ATAN
    {
        public static float __Process([VAR_INPUT("REAL")] float IN)
        {
            return (float)Math.Atan(IN);
        }
    }

    [FUNCTION("REAL")]
    public class FAST_ATAN2
    {
        public static float __Process([VAR_INPUT("REAL")] float IN1, [VAR_INPUT("REAL")] float IN2)
        {
            // IN1 is the y coordinate and IN2 the x coordinate. The result lies between -pi and
            // pi, so the quadrant is kept, unlike FAST_ATAN.
            return (float)Math.Atan2(IN1, IN2);
        }
    }

    [FUNCTION_BLOCK]
    public class Fourier
    {
        /// <summary>
        /// Table of 24 coefficients indexed by both counters. The sine side reads it at an index
        /// kept 6 entries ahead of the cosine index, a quarter of the table.
        /// </summary>
        static readonly float[] CosArr = new float[]
        {
            1.0f,
            0.965925836753845f,
            0.866025447845459f,
            0.707106769084930f,
            0.5f,
            0.258819043636322f,
            0.0f,
            -0.258819043636322f,
            -0.5f,
            -0.707106769084930f,
            -0.866025447845459f,
            -0.965925836753845f,
            -1.0f,
            -0.965925836753845f,
            -0.866025447845459f,
            -0.707106769084930f,
            -0.5f,
            -0.258819043636322f,
            -0.0f,
            0.258819043636322f,
            0.5f,
            0.707106769084930f,
            0.866025447845459f,
            0.965925836753845f,
        };
        const int ELC_SAMP_IN_PERIOD = 24;

        [VAR_INPUT("REAL")]
        public float IN;
        [VAR_INPUT("REAL")]
        public float H;

        /// <summary>
        /// Both counters index the 24-slot arrays and advance by HarmNum on each call. SinCnt
        /// starts 6 ahead of CosCnt.
        /// </summary>
        public ushort CosCnt;
        public ushort SinCnt;
        public byte HarmNum;

        /// <summary>
        /// SMC and SMS hold one product per slot, so their sums cover the last product written to
        /// each slot.
        /// </summary>
        public float[] SmpArr;
        public float[] SMC;
        public float[] SMS;

        [VAR_OUTPUT("REAL")]
        public float C;
        [VAR_OUTPUT("REAL")]
        public float S;
        [VAR_OUTPUT("REAL")]
        public float A;

        /// <summary>
        /// Must run before __Process, because it allocates the arrays __Process indexes. It sets
        /// HarmNum and H to 1, so with HarmNum 1 each slot is rewritten once every 24 calls.
        /// </summary>
        public void __Init()
        {
            IN = 0;
            CosCnt = 0;
            SinCnt = 6;
            HarmNum = 1;
            H = 1;
            SmpArr = new float[ELC_SAMP_IN_PERIOD];
            SMC = new float[ELC_SAMP_IN_PERIOD];
            SMS = new float[ELC_SAMP_IN_PERIOD];
            for (int i = 0; i < ELC_SAMP_IN_PERIOD; i++)
            {
                SmpArr[i] = 0;
                SMC[i] = 0;
                SMS[i] = 0;
            }
        }

        public void __Process()
        {
            // Each call overwrites one slot in each product array. With HarmNum 1 this replaces
            // the product written 24 calls earlier.
            SmpArr[CosCnt] = IN;
            SMC[CosCnt] = IN * CosArr[CosCnt];
            SMS[SinCnt] = IN * CosArr[SinCnt];

            C = 0;
            S = 0;
            // The sums are rebuilt from all 24 slots on each call rather than updated
            // incrementally, so rounding error does not build up across calls.
            for (ushort i = 0; i < ELC_SAMP_IN_PERIOD; i++)
            {
                C += SMC[i];
                S += SMS[i];
            }

            // The magnitude of the two sums is scaled by 0.083333336, about 1/12, and then by H.
            A = (float)Math.Sqrt(C * C + S * S) * 0.083333336f * H;
            CosCnt += HarmNum;
            // A single subtraction keeps the counter below 24 as long as HarmNum is at most 24.
            // For example, 23 + 1 = 24 wraps to 0.
            if (CosCnt >= ELC_SAMP_IN_PERIOD)
            {
                CosCnt -= ELC_SAMP_IN_PERIOD;
            }
            SinCnt += HarmNum;
            if (SinCnt >= ELC_SAMP_IN_PERIOD)
            {
                SinCnt -= ELC_SAMP_IN_PERIOD;
            }
        }
    }

    [FUNCTION_BLOCK]
    public class Hysteresis
    {
        [VAR_INPUT("REAL")]
        public float HH;
        [VAR_INPUT("REAL")]
        public float IN;
        [VAR_INPUT("REAL")]
        public float LL;
        [VAR_OUTPUT("BOOL")]
        public bool OUT;

        public bool __temp;

        public void __Init()
        {
            HH = 0;
            IN = 0;
            LL = 0;
            OUT = false;
            __temp = false;
        }

        /// <summary>
        /// Between LL and HH the output keeps its previous value: with HH = 10 and LL = 5, inputs
        /// 12, 7, 4 give true, true, false. HH is tested first, so when the thresholds overlap, a
        /// value meeting both sets OUT.
        /// </summary>
        public void __Process()
        {
            if (IN >= HH)
            {
                OUT = true;
            }
            else if (IN <= LL)
            {
                OUT = false;
            }
        }
    }

    [FUNCTION("REAL")]
    public class RAD_TO_DEG
    {
        public static float __Process([VAR_INPUT("REAL")] float IN1)
        {
            // The inverse of DEG_TO_RAD with the same float pi, so 3.1415927 becomes 180.
            return IN1 * 180f / 3.1415927f;
        }
    }

    [FUNCTION_BLOCK]
    public class IO_DRV_INFO
    {
        private uint ID;
        private uint TYPID;
        private uint ADDR;
        private uint ADDR2;
        private uint ADDR3;
        private uint ADDR4;
        private unsafe byte* PARAM;
        private unsafe byte* DATA;

        public int Read([VAR_INPUT("DINT")] int start, [VAR_INPUT("DINT")] int end)
        {
            return 0;
        }

        public int Write([VAR_INPUT("DINT")] int start, [VAR_INPUT("DINT")] int end)
        {
            return 0;
        }

        public int __Process()
        {
            return 0;
        }

        public int __Init()
        {
            return 0;
        }

        public int __RInit()
        {
            return 0;
        }

        public int __Destroy()
        {
            return 0;
        }
    }

    [FUNCTION("BOOL")]
    public class CONTINUE
    {
        /// <summary>
        /// Returns COND unchanged. The three restart functions below do the same and take no action
        /// of their own.
        /// </summary>
        public static bool __Process([VAR_INPUT("BOOL")] bool COND)
        {
            return COND;
        }
    }

    [FUNCTION("BOOL")]
    public class COLD_RESTART
    {
        public static bool __Process([VAR_INPUT("BOOL")] bool COND)
        {
            return COND;
        }
    }

    [FUNCTION("BOOL")]
    public class HOT_RESTART
    {
        public static bool __Process([VAR_INPUT("BOOL")] bool COND)
        {
            return COND;
        }
    }

    [FUNCTION("BOOL")]
    public class WARM_RESTART
    {
        public static bool __Process([VAR_INPUT("BOOL")] bool COND)
        {
            return COND;
        }
    }

    /// <summary>
    /// Fixed 80-byte text buffer. The explicit layout reserves Length bytes for the object, and
    /// Item marks the first of them, so the text is read through a pointer taken from Item.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Explicit, Size = MY_STR.Length)]
    [DebuggerDisplay("{Value}")]
    public unsafe class MY_STR
    {
        public const int Length = 80;

        [FieldOffset(0)]
        public byte Item;

        internal unsafe string Value
        {
            get
            {
                // fixed pins the object while the pointer is in use. Trailing zero bytes are
                // trimmed before conversion: "AB" followed by 78 zero bytes gives len 2 and the
                // string "AB".
                fixed (byte* ptr = &Item)
                {
                    int len = Length;
                    while (len > 0 && ptr[len - 1] == 0)
                        --len;
                    return Marshal.PtrToStringAnsi((IntPtr)ptr, len);
                }
            }
        }
    }

    /// <summary>
    /// Same layout and trimming as MY_STR, with a 20-byte buffer.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Explicit, Size = MY_STR20.Length)]
    [DebuggerDisplay("{Value}")]
    public unsafe class MY_STR20
    {
        public const int Length = 20;

        [FieldOffset(0)]
        public byte Item;

        internal unsafe string Value
        {
            get
            {
                fixed (byte* ptr = &Item)
                {
                    int len = Length;
                    while (len > 0 && ptr[len - 1] == 0)
                        --len;
                    return Marshal.PtrToStringAnsi((IntPtr)ptr, len);
                }
            }
        }
    }

    /// <summary>
    /// A struct holding a 120-byte buffer. The bounds constants give its first and last index, 0
    /// and 119, and Value scans all 120 bytes.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Explicit, Size = 120)]
    [DebuggerDisplay("{Value}")]
    public unsafe struct MY_STR120_ARR
    {
        public const int LowerBound0 = 0;
        public const int UpperBound0 = 119;

        [FieldOffset(0)]
        public byte Item;

        internal unsafe string Value
        {
            get
            {
                fixed (byte* ptr = &Item)
                {
                    int len = 120;
                    while (len > 0 && ptr[len - 1] == 0)
                        --len;
                    return Marshal.PtrToStringAnsi((IntPtr)ptr, len);
                }
            }
        }
    }

    [Serializable]
    [FUNCTION_BLOCK]
    public class MY_STR_TEST
    {
        [VAR_INPUT("BOOL")]
        public bool EXEC;
        [VAR_INPUT("STRING")]
        public byte[] NAME;
        [VAR_INPUT("MY_STR")]
        public MY_STR NAME2;
        [VAR_INPUT("MY_STR20")]
        public MY_STR20 NAME3;
        [VAR_INPUT("MY_STR120_ARR")]
        public MY_STR120_ARR NAME4;
        [VAR_OUTPUT("BOOL")]
        public bool DONE;
        [VAR_OUTPUT("BOOL")]
        public short ERROR;
        [VAR_INPUT("STRING")]
        public byte[] NAME5;
        [VAR_IN_OUT("MY_STR120_ARR")]
        public unsafe MY_STR120_ARR* NAME6;

        /// <summary>
        /// Reads text from each storage form. Byte arrays go through GetString when not null.
        /// MY_STR and MY_STR20 are read through Value, where a null reference gives null through ?.
        /// The struct NAME4 cannot be null.
        /// </summary>
        public int __Process()
        {
            if (NAME != null)
                GetString(NAME);

            string temp = NAME2?.Value;
            temp = NAME3?.Value;
            temp = NAME4.Value;

            if (NAME5 != null)
                GetString(NAME5);
            return 0;
        }

        public int __Init()
        {
            return 0;
        }

        public int __RInit()
        {
            return 0;
        }

        public int __Destroy()
        {
            return 0;
        }

        /// <summary>
        /// Scans back from byte MY_STR.Length (80) whatever the array size, so the array is
        /// expected to hold at least 80 bytes. An empty array throws IndexOutOfRangeException at
        /// &amp;array[0].
        /// </summary>
        private static unsafe string GetString(byte[] array)
        {
            fixed (byte* ptr = &array[0])
            {
                int len = MY_STR.Length;
                while (len > 0 && ptr[len - 1] == 0)
                    --len;
                return Marshal.PtrToStringAnsi((IntPtr)ptr, len);
            }
        }
    }

    [FUNCTION("DINT")]
    public class UFC1
    {
        /// <summary>
        /// Negation happens after promotion to int, so -32768 returns 32768, which a 16-bit result
        /// could not hold.
        /// </summary>
        public static int __Process([VAR_INPUT("INT")] short a1)
        {
            return -a1;
        }
    }

    [FUNCTION("REAL")]
    public class UFC2
    {
        /// <summary>
        /// Converting the int sum to float rounds above 2^24: a sum of 16777217 comes back as
        /// 16777216.
        /// </summary>
        public static float __Process([VAR_INPUT("INT")] short a1, [VAR_INPUT("DINT")] int a2)
        {
            // The sum is computed in DINT and given as REAL, so -1 stays -1.
            return a1 + a2;
        }
    }

    [FUNCTION("DWORD")]
    public class UFC3
    {
        public static uint __Process([VAR_INPUT("INT")] short a1, [VAR_INPUT("DINT")] int a2, [VAR_INPUT("DWORD")] uint a3)
        {
            // Adding the int sum to the uint a3 promotes the whole sum to long, and the cast keeps
            // the low 32 bits in an unchecked context. For example, a1 = -1 with a2 and a3 at 0
            // returns 4294967295.
            return (uint)(a1 + a2 + a3);
        }
    }

    [FUNCTION("DWORD")]
    public class UFC4
    {
        public static uint __Process([VAR_INPUT("INT")] short a1, [VAR_INPUT("DINT")] int a2, [VAR_INPUT("DWORD")] uint a3, [VAR_INPUT("BYTE")] byte a4)
        {
            // a4 joins the long sum, so the same wrap rule applies.
            return (uint)(a1 + a2 + a3 + a4);
        }
    }

    [FUNCTION("DWORD")]
    public class UFC5
    {
        public static uint __Process([VAR_INPUT("INT")] short a1, [VAR_INPUT("DINT")] int a2, [VAR_INPUT("DWORD")] uint a3, [VAR_INPUT("BYTE")] byte a4, [VAR_INPUT("WORD")] ushort b1)
        {
            // Subtracting b1 can take the long sum below zero, which then wraps: all inputs 0
            // except b1 = 1 returns 4294967295.
            return (uint)(a1 + a2 + a3 + a4 - b1);
        }
    }

    [FUNCTION("DWORD")]
    public class UFC6
    {
        public static uint __Process([VAR_INPUT("INT")] short a1, [VAR_INPUT("DINT")] int a2, [VAR_INPUT("DWORD")] uint a3, [VAR_INPUT("BYTE")] byte a4, [VAR_INPUT("WORD")] ushort b1, [VAR_INPUT("INT")] short b2)
        {
            // b1 + b2 is computed in int before it is subtracted, so a negative b2 raises the
            // result: b2 = -5 with the rest 0 gives 5.
            return (uint)(a1 + a2 + a3 + a4 - (b1 + b2));
        }
    }

    [FUNCTION("DWORD")]
    public class UFC7
    {
        public static uint __Process([VAR_INPUT("INT")] short a1, [VAR_INPUT("DINT")] int a2, [VAR_INPUT("DWORD")] uint a3, [VAR_INPUT("BYTE")] byte a4, [VAR_INPUT("WORD")] ushort b1, [VAR_INPUT("INT")] short b2, [VAR_INPUT("DWORD")] uint b3)
        {
            // Adding the uint b3 promotes the subtracted group to long, so that group cannot wrap
            // before the subtraction.
            return (uint)(a1 + a2 + a3 + a4 - (b1 + b2 + b3));
        }
    }

    [FUNCTION("DWORD")]
    public class UFC8
    {
        public static uint __Process([VAR_INPUT("INT")] short a1, [VAR_INPUT("DINT")] int a2, [VAR_INPUT("DWORD")] uint a3, [VAR_INPUT("BYTE")] byte a4, [VAR_INPUT("WORD")] ushort b1, [VAR_INPUT("INT")] short b2, [VAR_INPUT("DWORD")] uint b3, [VAR_INPUT("CHAR")] byte b4)
        {
            return (uint)(a1 + a2 + a3 + a4 - (b1 + b2 + b3 + b4));
        }
    }

    [FUNCTION("REAL")]
    public class UFC9
    {
        public static float __Process([VAR_INPUT("INT")] short a1, [VAR_INPUT("REAL")] float a2, [VAR_INPUT("REAL")] float a3, [VAR_INPUT("BYTE")] byte a4, [VAR_INPUT("WORD")] ushort b1, [VAR_INPUT("REAL")] float b2, [VAR_INPUT("DWORD")] uint b3, [VAR_INPUT("REAL")] float b4, [VAR_INPUT("REAL")] float b5)
        {
            // a1 + a2 is already float, so the whole expression is computed in float with the
            // integer inputs converted. For example, a1 = 1 and a2 = 2.5 with the rest 0 gives
            // 3.5, while a b3 above 2^24 loses its low bits.
            return (float)(a1 + a2 + a3 + a4 - (b1 + b2 + b3 + b4 + b5));
        }
    }

    #endregion
}
