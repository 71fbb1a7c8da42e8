namespace Pilot.Iec61131
{
    public partial struct IecStringEx // STRING_EX
    {
        /// <summary>
        /// The characters, which follow the 4-byte header (maximumLength, currentLength) and end in
        /// NUL. The string must not move while the pointer is in use.
        /// </summary>
        public unsafe byte* GetIecString()
        {
            fixed (short* header = &maximumLength)
                return (byte*)(header + 2);
        }
    }
}
