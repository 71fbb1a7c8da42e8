namespace PILOT_61131
{
    /// <summary>
    /// The bit conversions of the comparisons and MUL; net48's System.BitConverter lacks
    /// SingleToInt32Bits.
    /// </summary>
    internal static class BitConverter
    {
        public static unsafe int SingleToInt32Bits(float value) => *(int*)&value;

        public static long DoubleToInt64Bits(double value) => System.BitConverter.DoubleToInt64Bits(value);
    }
}
