/*
 * Clamps IN into the range MN to MX for each elementary type, as overloads of two static entry
 * points. __Process returns the clamped value directly. __Process_ENO writes the value into a
 * LIMIT parameter and returns a flag. For the numeric types the flag is true only when MN is
 * strictly below MX and, for the floating types, no argument's raw bits match a listed pattern.
 * The overloads share no state, so each result depends only on the arguments. The two families
 * test the bounds in opposite order, which matters only when MN exceeds MX.
 */
namespace PILOT_61131
{
    using System.Buffers.Binary;
    using Pilot.Iec61131;	

    [FUNCTION("ANY_ELEMENTARY")]
	public class LIMIT
	{
        /// <summary>
        /// Tests the upper bound first, and an IN above MX returns MX without looking at MN. With
        /// MN=10, MX=5 and IN=3 this returns 10, while the __Process_ENO overloads return 5 for the
        /// same inputs. Every typed __Process overload below follows the same shape.
        /// </summary>
        public static byte __Process(
            [VAR_INPUT("USINT", true)]
            [NameVisible(false)]
            byte MN,
            [VAR_INPUT("USINT", true)]
            [NameVisible(false)]
            byte IN,
            [NameVisible(false), VAR_INPUT("USINT", true)]
            byte MX
        )
        {
            if (IN>MX)
            {
                return MX;
            }
            if (IN<MN)
            {
                return MN;
            }
            return IN;
        }

        /// <summary>
        /// A NaN IN fails both comparisons and is returned unchanged. A NaN bound also fails its
        /// comparison, so it never replaces IN; for example, MX=NaN leaves IN=7 as 7.
        /// </summary>
        public static double __Process(
            [VAR_INPUT("LREAL", true)]
            [NameVisible(false)]
            double MN,
            [VAR_INPUT("LREAL", true)]
            [NameVisible(false)]
            double IN,
            [NameVisible(false), VAR_INPUT("LREAL", true)]
            double MX
        )
        {
            if (IN>MX)
            {
                return MX;
            }
            if (IN<MN)
            {
                return MN;
            }
            return IN;
        }

        public static short __Process(
            [VAR_INPUT("INT", true)]
            [NameVisible(false)]
            short MN,
            [VAR_INPUT("INT", true)]
            [NameVisible(false)]
            short IN,
            [VAR_INPUT("INT", true)]
            [NameVisible(false)] 
            short MX
        )
        {
            if (IN>MX)
            {
                return MX;
            }
            if (IN<MN)
            {
                return MN;
            }
            return IN;
        }

        public static int __Process(
            [VAR_INPUT("DINT", true)]
            [NameVisible(false)]
            int MN,
            [VAR_INPUT("DINT", true)]
            [NameVisible(false)]
            int IN,
            [VAR_INPUT("DINT", true)]
            [NameVisible(false)]
            int MX
        )
        {
            if (IN>MX)
            {
                return MX;
            }
            if (IN<MN)
            {
                return MN;
            }
            return IN;
        }

        public static long __Process(
            [VAR_INPUT("LINT", true)]
            [NameVisible(false)]
            long MN,
            [VAR_INPUT("LINT", true)]
            [NameVisible(false)]
            long IN,
            [VAR_INPUT("LINT", true)]
            [NameVisible(false)]
            long MX
        )
        {
            if (IN>MX)
            {
                return MX;
            }
            if (IN<MN)
            {
                return MN;
            }
            return IN;
        }

        public static sbyte __Process(
            [VAR_INPUT("SINT", true)]
            [NameVisible(false)]
            sbyte MN,
            [VAR_INPUT("SINT", true)]
            [NameVisible(false)]
            sbyte IN,
            [VAR_INPUT("SINT", true)]
            [NameVisible(false)]
            sbyte MX
        )
        {
            if (IN>MX)
            {
                return MX;
            }
            if (IN<MN)
            {
                return MN;
            }
            return IN;
        }

        /// <summary>
        /// Behaves with NaN exactly like the double overload: neither comparison holds, so IN is
        /// returned.
        /// </summary>
        public static float __Process(
            [VAR_INPUT("REAL", true)]
            [NameVisible(false)]
            float MN,
            [VAR_INPUT("REAL", true)]
            [NameVisible(false)]
            float IN,
            [VAR_INPUT("REAL", true)]
            [NameVisible(false)]
            float MX
        )
        {
            if (IN>MX)
            {
                return MX;
            }
            if (IN<MN)
            {
                return MN;
            }
            return IN;
        }

        public static ushort __Process(
            [VAR_INPUT("UINT", true)]
            [NameVisible(false)]
            ushort MN,
            [VAR_INPUT("UINT", true)]
            [NameVisible(false)]
            ushort IN,
            [VAR_INPUT("UINT", true)]
            [NameVisible(false)]
            ushort MX
        )
        {
            if (IN>MX)
            {
                return MX;
            }
            if (IN<MN)
            {
                return MN;
            }
            return IN;
        }

        public static uint __Process(
            [VAR_INPUT("UDINT", true)]
            [NameVisible(false)]
            uint MN,
            [VAR_INPUT("UDINT", true)]
            [NameVisible(false)]
            uint IN,
            [VAR_INPUT("UDINT", true)]
            [NameVisible(false)]
            uint MX
        )
        {
            if (IN>MX)
            {
                return MX;
            }
            if (IN<MN)
            {
                return MN;
            }
            return IN;
        }

        public static void __Process(
            ref Any LIMIT,
            [VAR_INPUT("ANY_ELEMENTARY", true)]
            ref Any MN,
            [VAR_INPUT("ANY_ELEMENTARY", true)]
            ref Any IN,
            [VAR_INPUT("ANY_ELEMENTARY", true)]
            ref Any MX
        )
		{
		}
        /// <summary>
        /// Treats false as below true. The first step gives IN OR MN, and the second turns a true
        /// result into MX when MX is false, so LIMIT ends as (IN | MN) &amp; MX. Example: MN=true,
        /// IN=false, MX=true gives true.
        /// </summary>
        public static bool __Process_ENO(
            out bool LIMIT,
            [VAR_INPUT("BOOL")] 
            bool MN,
            [VAR_INPUT("BOOL")]
            bool IN,
            [VAR_INPUT("BOOL")]
            bool MX
        )
		{
            LIMIT = IN;
            // Raises a false IN to MN. When IN is already true, MN cannot change it.
            if (!LIMIT)
            {
                if (MN)
                {
                    LIMIT = MN;
                }
            }
            // !(!LIMIT | MX) is the same as LIMIT && !MX, so a true value above a false upper
            // bound drops to false.
            if (!(!LIMIT | MX))
            {
                LIMIT = MX;
            }
            // Returns false only for MN=true, MX=false. Equal bounds give true here, while the
            // numeric overloads require MN strictly below MX.
            return MN == MX | MX;
		}
        /// <summary>
        /// Raises to MN first and then lowers to MX, so whenever MN exceeds MX the result is MX.
        /// For example, MN=10, MX=5, IN=3 goes 3 to 10 to 5. LIMIT is written before the flag is
        /// computed, so the caller gets a clamped value even when the flag is false.
        /// </summary>
        public static bool __Process_ENO(
            out byte LIMIT,
            [VAR_INPUT("USINT")]
            byte MN,
            [VAR_INPUT("USINT")]
            byte IN,
            [VAR_INPUT("USINT")]
            byte MX
        )
		{
            LIMIT = IN;
            if (LIMIT<MN)
            {
                LIMIT = MN;
            }
            if (LIMIT>MX)
            {
                LIMIT = MX;
            }
            // Equal bounds clear the flag: MN=MX=5 still yields LIMIT=5 but returns false.
            bool ENO = MN<MX;
            return ENO;
		}
        /// <summary>
        /// Clamps in the same order as the integer overloads, then judges the flag from the raw
        /// bits of all three arguments, not from the clamped result.
        /// </summary>
        public static bool __Process_ENO(
            out double LIMIT,
            [VAR_INPUT("LREAL")] 
            double MN,
            [VAR_INPUT("LREAL")] 
            double IN,
            [VAR_INPUT("LREAL")] 
            double MX
        )
		{
            LIMIT = IN;
            if (LIMIT<MN)
            {
                LIMIT = MN;
            }
            if (LIMIT>MX)
            {
                LIMIT = MX;
            }
            // Reads each double's eight bytes as a ulong without converting the value, so the
            // project must allow unsafe code.
            unsafe
            {
                ulong arg1 = *((ulong*)((void*)(&IN)));
                ulong arg2 = *((ulong*)((void*)(&MN)));
                ulong arg3 = *((ulong*)((void*)(&MX)));
                
                // Compares each argument's bits for exact 64-bit equality against three constants,
                // so any pattern other than those three passes this part. The final MN<MX is false
                // when the bounds are equal, reversed, or either is NaN, since every comparison
                // with NaN is false.
                bool ENO = 
                        (arg1 != 0x7FF0000000000000) &&
                        (arg1 != 0xFFF0000000000000) &&
                        (arg1 != 0xFFF8000000000000) &&
                        (arg2 != 0x7FF0000000000000) &&
                        (arg2 != 0xFFF0000000000000) &&
                        (arg2 != 0xFFF8000000000000) &&
                        (arg3 != 0x7FF0000000000000) &&
                        (arg3 != 0xFFF0000000000000) &&
                        (arg3 != 0xFFF8000000000000) &&
                        (MN<MX);

                return ENO;
            }
		}
        public static bool __Process_ENO(
            out short LIMIT,
            [VAR_INPUT("INT")] 
            short MN,
            [VAR_INPUT("INT")]
            short IN,
            [VAR_INPUT("INT")]
            short MX
        )
		{
            LIMIT = IN;
            if (LIMIT<MN)
            {
                LIMIT = MN;
            }
            if (LIMIT>MX)
            {
                LIMIT = MX;
            }
            bool ENO = MN<MX;
            return ENO;
		}        
        /// <summary>
        /// LIMIT is passed by ref but is overwritten before any read, so its incoming value never
        /// matters. The DINT, LINT, UDINT and ULINT overloads take ref, and the other overloads
        /// take out.
        /// </summary>
        public static bool __Process_ENO(
            ref int LIMIT,
            [VAR_INPUT("DINT")]
            int MN,
            [VAR_INPUT("DINT")]
            int IN,
            [VAR_INPUT("DINT")]
            int MX
        )
        {
            LIMIT = IN;
            if (LIMIT<MN)
            {
                LIMIT = MN;
            }
            if (LIMIT>MX)
            {
                LIMIT = MX;
            }
            bool ENO = MN<MX;
            return ENO;
        }
        public static bool __Process_ENO(
            ref long LIMIT,
            [VAR_INPUT("LINT")]
            long MN,
            [VAR_INPUT("LINT")]
            long IN,
            [VAR_INPUT("LINT")]
            long MX
        )
        {
            LIMIT = IN;
            if (LIMIT<MN)
            {
                LIMIT = MN;
            }
            if (LIMIT>MX)
            {
                LIMIT = MX;
            }
            bool ENO = MN<MX;
            return ENO;
        }
        public static bool __Process_ENO(
            out sbyte LIMIT,
            [VAR_INPUT("SINT")]
            sbyte MN,
            [VAR_INPUT("SINT")]
            sbyte IN,
            [VAR_INPUT("SINT")]
            sbyte MX
        )
        {
            LIMIT = IN;
            if (LIMIT<MN)
            {
                LIMIT = MN;
            }
            if (LIMIT>MX)
            {
                LIMIT = MX;
            }
            bool ENO = MN<MX;
            return ENO;
        }
        /// <summary>
        /// Follows the same clamp order as the other numeric overloads. A NaN IN passes through
        /// both comparisons unchanged.
        /// </summary>
        public static bool __Process_ENO(
            out float LIMIT,
            [VAR_INPUT("REAL")]
            float MN,
            [VAR_INPUT("REAL")]
            float IN,
            [VAR_INPUT("REAL")]
            float MX
        )
        {
            LIMIT = IN;
            if (LIMIT<MN)
            {
                LIMIT = MN;
            }
            if (LIMIT>MX)
            {
                LIMIT = MX;
            }

            // The locals are filled through pointers to themselves, which copies each float's four
            // bytes into a uint without converting the value.
            unsafe
            {
                uint movar11;
                uint* pmovar11=&movar11;
                uint movar12;
                uint* pmovar12=&movar12;
                uint movar13;
                uint* pmovar13=&movar13;

                *pmovar11=*((uint*)((void*)(&IN)));
                *pmovar12=*((uint*)((void*)(&MN)));
                *pmovar13=*((uint*)((void*)(&MX)));

                // Masking with 0x7FFFFFFF clears the top bit, so each first test matches two
                // patterns that differ only in that bit. Together with the exact 0xFFC00000 test,
                // three patterns per argument are rejected, and MN<MX then needs strictly ordered
                // bounds that are not NaN.
                return
                        ((((*pmovar11)&0x7FFFFFFF)!=0x7F800000)&&((*pmovar11)!=0xFFC00000))&&
                        ((((*pmovar12)&0x7FFFFFFF)!=0x7F800000)&&((*pmovar12)!=0xFFC00000))&&
                        ((((*pmovar13)&0x7FFFFFFF)!=0x7F800000)&&((*pmovar13)!=0xFFC00000))&&
                        MN<MX;
            }
        }
        public static bool __Process_ENO(
            out ushort LIMIT,
            [VAR_INPUT("UINT")]
            ushort MN,
            [VAR_INPUT("UINT")]
            ushort IN,
            [VAR_INPUT("UINT")]
            ushort MX
        )
        {
            LIMIT = IN;
            if (LIMIT<MN)
            {
                LIMIT = MN;
            }
            if (LIMIT>MX)
            {
                LIMIT = MX;
            }
            bool ENO = MN<MX;
            return ENO;
        }
        public static bool __Process_ENO(
            ref uint LIMIT,
            [VAR_INPUT("UDINT")]
            uint MN,
            [VAR_INPUT("UDINT")]
            uint IN,
            [VAR_INPUT("UDINT")]
            uint MX
        )
        {
            LIMIT = IN;
            if (LIMIT<MN)
            {
                LIMIT = MN;
            }
            if (LIMIT>MX)
            {
                LIMIT = MX;
            }
            bool ENO = MN<MX;
            return ENO;
        }

        public static bool __Process_ENO(
            ref ulong LIMIT,
            [VAR_INPUT("ULINT")]
            ulong MN,
            [VAR_INPUT("ULINT")]
            ulong IN,
            [VAR_INPUT("ULINT")]
            ulong MX
        )
        {
            LIMIT = IN;
            if (LIMIT<MN)
            {
                LIMIT = MN;
            }
            if (LIMIT>MX)
            {
                LIMIT = MX;
            }
            bool ENO = MN<MX;
            return ENO;
        }

    }
}
