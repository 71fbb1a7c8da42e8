/*
 * Declares the runtime's fixed-size memory areas, the layouts of analog channel and driver data,
 * and the system event codes. Each *_MEM class holds one static struct, so its whole
 * explicit-layout block is stored by value and starts zero-filled. Only Item0 at offset zero is
 * named in each block; the rest of the size is reserved bytes without fields. AIxxx_CHANNEL packs
 * value, quality and sample count into 8 bytes, and the input driver layout places eight of these
 * back to back.
 */
using System;
using System.Runtime.InteropServices;
using Pilot.Iec61131;

namespace Generic_NET_Platform
{
    public static class DATA_MEM
    {
        // Program memory analog and binary, bytes
        public static DATA_BLOCK DATA;
    }

    public static class I_MEM
    {
        public static IQM_BLOCK I;
    }

    public static class Q_MEM
    {
        public static IQM_BLOCK Q;
    }

    public static class M_MEM
    {
        public static IQM_BLOCK M;
    }

    public static class SA_MEM
    {
        public static SA_BLOCK SA;
    }

    public static class SU_MEM
    {
        public static SU_BLOCK SU;
    }

    public static class MA_MEM
    {
        public static MA_BLOCK MA;
    }

    public static class MU_MEM
    {
        public static MU_BLOCK MU;
    }

    /// <summary>
    /// Quality of a channel value, 2 bytes; its validity bits as IEC 61850 codes them.
    /// </summary>
    [Serializable]
    public enum QUALITY : ushort
    {
        /// <summary>
        /// The enum is a ushort, so a QUALITY value fills exactly the two bytes at offsets 4 and 5
        /// of a channel.
        /// </summary>
        GOOD = 0,
        INVALID = 1,
        QUESTIONABLE = 3
    }

    [Serializable]
    [StructLayout(LayoutKind.Explicit)]
    public struct AIxxx_CHANNEL
    {
        /// <summary>
        /// VAL takes bytes 0-3, Q bytes 4-5 and SMPCNT bytes 6-7, so a channel is 8 bytes with no
        /// padding.
        /// </summary>
        [FieldOffset(0)]
        [DESC("Channel value")]
        public float VAL;
        [FieldOffset(4)]
        [DESC("Value quality")]
        public QUALITY Q;
        [FieldOffset(6)]
        [HIDDEN]
        [DESC("Sample count")]
        public ushort SMPCNT;
    }

    /// <summary>
    /// Size 64 is eight 8-byte channels: CHn sits at offset (n-1)*8, so CH8 occupies bytes 56-63.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 64)]
    struct MY_IN_DRV_DATA
    {
        [FieldOffset (0)]
        public AIxxx_CHANNEL CH1;
        [FieldOffset (8)]
        public AIxxx_CHANNEL CH2;
        [FieldOffset (16)]
        public AIxxx_CHANNEL CH3;
        [FieldOffset (24)]
        public AIxxx_CHANNEL CH4;
        [FieldOffset (32)]
        public AIxxx_CHANNEL CH5;
        [FieldOffset (40)]
        public AIxxx_CHANNEL CH6;
        [FieldOffset (48)]
        public AIxxx_CHANNEL CH7;
        [FieldOffset (56)]
        public AIxxx_CHANNEL CH8;
    }

    /// <summary>
    /// Size 32 is eight 4-byte floats: CHn sits at offset (n-1)*4, so CH8 occupies bytes 28-31.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 32)]
    struct MY_OUT_DRV_DATA
    {
        [FieldOffset(0)] public float CH1;
        [FieldOffset(4)] public float CH2;
        [FieldOffset(8)] public float CH3;
        [FieldOffset(12)] public float CH4;
        [FieldOffset(16)] public float CH5;
        [FieldOffset(20)] public float CH6;
        [FieldOffset(24)] public float CH7;
        [FieldOffset(28)] public float CH8;
    }

    /// <summary>
    /// Size reserves the full block even though only its first byte has a field name.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 60000)]
    public struct MEM_BYTE_60000
    {
        [FieldOffset(0)] public byte Item0;
    }

    [StructLayout(LayoutKind.Explicit, Size = 85000)]
    public struct IQM_BLOCK
    {
        [FieldOffset(0)] public byte Item0;
    }

    [StructLayout(LayoutKind.Explicit, Size = 85000)]
    public struct SA_BLOCK
    {
        [FieldOffset(0)] public byte Item0;
    }

    [StructLayout(LayoutKind.Explicit, Size = 85000)]
    public struct SU_BLOCK
    {
        [FieldOffset(0)] public byte Item0;
    }

    [StructLayout(LayoutKind.Explicit, Size = 85000)]
    public struct MA_BLOCK
    {
        [FieldOffset(0)] public byte Item0;
    }

    [StructLayout(LayoutKind.Explicit, Size = 85000)]
    public struct MU_BLOCK
    {
        [FieldOffset(0)] public byte Item0;
    }

    /// <summary>
    /// 240000 bytes is room for 60000 four-byte reals.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 240000)]
    public struct MEM_REAL_60000
    {
        [FieldOffset(0)] public byte Item0;
    }

    [StructLayout(LayoutKind.Explicit, Size = 85000)]
    public struct MEM_REAL_20000
    {
        [FieldOffset(0)] public byte Item0;
    }

    [StructLayout(LayoutKind.Explicit, Size = 98304)]
    public struct RMEM_BLOCK
    {
        [FieldOffset(0)] public byte Item0;
    }

    [StructLayout(LayoutKind.Explicit, Size = 85000)]
    public struct DATA_BLOCK
    {
        [FieldOffset(0)] public byte Item0;
    }

    /// <summary>
    /// Codes fall into bands: timer ticks at 10-11, start and stop at 100-103, runtime errors at
    /// 200-207, and other events from 317 up.
    /// </summary>
    public enum SYS_EVENTS : int
    {
        TICK_250us = 10,
        TICK_833us = 11,
        HOT_START = 100,
        WARM_START = 101,
        COLD_START = 102,
        STOP = 103,
        WATCHDOG_ERROR = 200,
        CPU_OVERLOAD = 201,
        STACK_OVF = 202,
        ARRAY_BOUNDS = 203,
        DIVISION_BY_ZERO = 204,
        MALLOC_FAILED = 205,
        NOT_USED_206 = 206,
        NOT_USED_207 = 207,
        KEY_DOWN = 317,
        CALC_WAVE_POINTS = 318,
        CALC_DISTANCE_SE = 319,
        OSC_START = 320,
        OSC_READY = 321,
        OSC_FAIL = 322,
    }

}
