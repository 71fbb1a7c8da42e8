/*
 * Removes the fractional part of numbers toward zero. The __Process overloads keep the input type:
 * reals are truncated in place and integers pass through. Each __Process_ENO overload converts an
 * LREAL or REAL input into one chosen integer type with a C# cast, which discards the fraction
 * toward zero. It returns true only when the input is finite and, before truncation, within that
 * type's range. The output and input types select which overload applies.
 */
namespace PILOT_61131
{
    /// <summary>
    /// Ignoriert Nachkommastellen von Zahlen des Typs „ANY_REAL“ und liefert ein Integer, wobei
    /// alle im Ziel nicht darstellbaren Bits vom niederwertesten „Bit 0“ abgeschnitten werden.
    /// 
    /// Syntax:
    /// TRUNC
    /// </summary>
    [Pilot.Iec61131.FUNCTION("ANY_INT")]
    public class TRUNC
    {

        /// <summary>
        /// The integer __Process overloads return their input unchanged; the real ones drop the
        /// fraction toward zero.
        /// </summary>
        public static byte __Process([Pilot.Iec61131.VAR_INPUT("USINT", true)][Pilot.Iec61131.NameVisible(false)] byte IN)
        {
            return IN;
        }

        public static double __Process([Pilot.Iec61131.VAR_INPUT("LREAL", true)][Pilot.Iec61131.NameVisible(false)] double IN)
        {
            // 2.7 gives 2.0 and -2.7 gives -2.0. The result stays a double, so NaN and the
            // infinities come back unchanged rather than failing.
            return System.Math.Truncate(IN);
        }

        public static short __Process([Pilot.Iec61131.VAR_INPUT("INT", true)][Pilot.Iec61131.NameVisible(false)] short IN)
        {
            return IN;
        }

        public static int __Process([Pilot.Iec61131.VAR_INPUT("DINT", true)][Pilot.Iec61131.NameVisible(false)] int IN)
        {
            return IN;
        }

        public static long __Process([Pilot.Iec61131.VAR_INPUT("LINT", true)][Pilot.Iec61131.NameVisible(false)] long IN)
        {
            return IN;
        }

        public static sbyte __Process([Pilot.Iec61131.VAR_INPUT("SINT", true)][Pilot.Iec61131.NameVisible(false)] sbyte IN)
        {
            return IN;
        }

        public static float __Process([Pilot.Iec61131.VAR_INPUT("REAL", true)][Pilot.Iec61131.NameVisible(false)] float IN)
        {
            // The float is widened to double, truncated there and narrowed back. The result cannot
            // exceed the input in magnitude, so it always fits a float.
            return (float)System.Math.Truncate(IN);
        }

        public static ushort __Process([Pilot.Iec61131.VAR_INPUT("UINT", true)][Pilot.Iec61131.NameVisible(false)] ushort IN)
        {
            return IN;
        }

        public static uint __Process([Pilot.Iec61131.VAR_INPUT("UDINT", true)][Pilot.Iec61131.NameVisible(false)] uint IN)
        {
            return IN;
        }

        public static void __Process(ref Pilot.Iec61131.Any TRUNC, [Pilot.Iec61131.VAR_INPUT("ANY_REAL", true)][Pilot.Iec61131.NameVisible(false)] ref Pilot.Iec61131.Any IN)
        {
        }

        public static bool __Process_ENO(out byte TRUNC, [Pilot.Iec61131.VAR_INPUT("LREAL")][Pilot.Iec61131.NameVisible(false)] double realIn)
        {
            // The cast drops the fraction toward zero, so 200.9 stores 200 and returns true. For
            // NaN or out-of-range input, C# leaves the converted value unspecified, so only a true
            // result makes TRUNC meaningful.
            TRUNC = (byte)realIn;
            // The range test uses the input before truncation. 255.5 and -0.5 return false even
            // though their truncated values, 255 and 0, would fit a byte.
            return !(double.IsNaN(realIn) || double.IsInfinity(realIn)) &&  realIn <= byte.MaxValue && realIn >= byte.MinValue;
        }

        public static bool __Process_ENO(out byte TRUNC, [Pilot.Iec61131.VAR_INPUT("REAL")][Pilot.Iec61131.NameVisible(false)] float realIn)
        {
            TRUNC = (byte)realIn;
            // Same rule for REAL; 300.0 exceeds byte.MaxValue and returns false.
            return !(float.IsNaN(realIn) || float.IsInfinity(realIn)) && realIn <= byte.MaxValue && realIn >= byte.MinValue;
        }

        public static bool __Process_ENO(out short TRUNC, [Pilot.Iec61131.VAR_INPUT("LREAL")][Pilot.Iec61131.NameVisible(false)] double realIn)
        {
            TRUNC = (short)realIn;
            // For INT, -32768.4 lies below short.MinValue and returns false, though truncation
            // alone would give -32768.
            return !(double.IsNaN(realIn) || double.IsInfinity(realIn)) && realIn <= short.MaxValue && realIn >= short.MinValue;
        }

        public static bool __Process_ENO(out short TRUNC, [Pilot.Iec61131.VAR_INPUT("REAL")][Pilot.Iec61131.NameVisible(false)] float realIn)
        {
            TRUNC = (short)realIn;
            return !(float.IsNaN(realIn) || float.IsInfinity(realIn)) && realIn <= short.MaxValue && realIn >= short.MinValue;
        }

        public static bool __Process_ENO(out int TRUNC, [Pilot.Iec61131.VAR_INPUT("LREAL")][Pilot.Iec61131.NameVisible(false)] double realIn)
        {
            TRUNC = (int)realIn;
            // int.MaxValue is exact as a double, so 2147483647.9 exceeds it and returns false.
            return !(double.IsNaN(realIn) || double.IsInfinity(realIn)) && realIn <= int.MaxValue && realIn >= int.MinValue;
        }

        public static bool __Process_ENO(out int TRUNC, [Pilot.Iec61131.VAR_INPUT("REAL")][Pilot.Iec61131.NameVisible(false)] float realIn)
        {
            TRUNC = (int)realIn;
            return !(float.IsNaN(realIn) || float.IsInfinity(realIn)) && realIn <= int.MaxValue && realIn >= int.MinValue;
        }

        public static bool __Process_ENO(out long TRUNC, [Pilot.Iec61131.VAR_INPUT("LREAL")][Pilot.Iec61131.NameVisible(false)] double realIn)
        {
            TRUNC = (long)realIn;
            // An input of 1e19 is beyond the long range and returns false. -3.5 stores -3 and
            // returns true.
            return !(double.IsNaN(realIn) || double.IsInfinity(realIn)) && realIn <= long.MaxValue && realIn >= long.MinValue;
        }

        public static bool __Process_ENO(out long TRUNC, [Pilot.Iec61131.VAR_INPUT("REAL")][Pilot.Iec61131.NameVisible(false)] float realIn)
        {
            TRUNC = (long)realIn;
            return !(float.IsNaN(realIn) || float.IsInfinity(realIn)) && realIn <= long.MaxValue && realIn >= long.MinValue;
        }

        public static bool __Process_ENO(out sbyte TRUNC, [Pilot.Iec61131.VAR_INPUT("LREAL")][Pilot.Iec61131.NameVisible(false)] double realIn)
        {
            TRUNC = (sbyte)realIn;
            // For SINT, 127.9 is above 127 and returns false. -12.7 stores -12 and returns true.
            return !(double.IsNaN(realIn) || double.IsInfinity(realIn)) && realIn <= sbyte.MaxValue && realIn >= sbyte.MinValue;
        }

        public static bool __Process_ENO(out sbyte TRUNC, [Pilot.Iec61131.VAR_INPUT("REAL")][Pilot.Iec61131.NameVisible(false)] float realIn)
        {
            TRUNC = (sbyte)realIn;
            return !(float.IsNaN(realIn) || float.IsInfinity(realIn)) &&  realIn <= sbyte.MaxValue && realIn >= sbyte.MinValue;
        }

        public static bool __Process_ENO(out ushort TRUNC, [Pilot.Iec61131.VAR_INPUT("LREAL")][Pilot.Iec61131.NameVisible(false)] double realIn)
        {
            TRUNC = (ushort)realIn;
            // ushort.MinValue is 0, so any negative input, even -0.3, returns false.
            return !(double.IsNaN(realIn) || double.IsInfinity(realIn)) && realIn <= ushort.MaxValue && realIn >= ushort.MinValue;
        }

        public static bool __Process_ENO(out ushort TRUNC, [Pilot.Iec61131.VAR_INPUT("REAL")][Pilot.Iec61131.NameVisible(false)] float realIn)
        {
            TRUNC = (ushort)realIn;
            return !(float.IsNaN(realIn) || float.IsInfinity(realIn)) && realIn <= ushort.MaxValue && realIn >= ushort.MinValue;
        }

        public static bool __Process_ENO(out uint TRUNC, [Pilot.Iec61131.VAR_INPUT("LREAL")][Pilot.Iec61131.NameVisible(false)] double realIn)
        {
            TRUNC = (uint)realIn;
            // 4294967295.5 is above uint.MaxValue and returns false. 4294967295.0 stores
            // 4294967295 and returns true.
            return !(double.IsNaN(realIn) || double.IsInfinity(realIn)) && realIn <= uint.MaxValue && realIn >= uint.MinValue;
        }

        public static bool __Process_ENO(out uint TRUNC, [Pilot.Iec61131.VAR_INPUT("REAL")][Pilot.Iec61131.NameVisible(false)] float realIn)
        {
            TRUNC = (uint)realIn;
            return !(float.IsNaN(realIn) || float.IsInfinity(realIn)) &&  realIn <= uint.MaxValue && realIn >= uint.MinValue;
        }

        public static bool __Process_ENO(out ulong TRUNC, [Pilot.Iec61131.VAR_INPUT("LREAL")][Pilot.Iec61131.NameVisible(false)] double realIn)
        {
            TRUNC = (ulong)realIn;
            // ulong.MinValue is 0, so negative inputs fail. 1e20 exceeds the ulong range of about
            // 1.8e19 and returns false.
            return !(double.IsNaN(realIn) || double.IsInfinity(realIn)) &&  realIn <= ulong.MaxValue && realIn >= ulong.MinValue;
        }

        public static bool __Process_ENO(out ulong TRUNC, [Pilot.Iec61131.VAR_INPUT("REAL")][Pilot.Iec61131.NameVisible(false)] float realIn)
        {
            TRUNC = (ulong)realIn;
            // Same bounds for a REAL input; the float is compared after conversion with ulong's
            // limits.
            return !(float.IsNaN(realIn) || float.IsInfinity(realIn)) && realIn <= ulong.MaxValue && realIn >= ulong.MinValue;
        }

        public static void __Process64(ref Pilot.Iec61131.Any TRUNC, ref Pilot.Iec61131.Any IN)
        {
        }
    }
}
