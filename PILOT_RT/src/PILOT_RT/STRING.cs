/*
 * Fixed 80-byte character buffer laid over native memory, read back as a .NET string through
 * Value.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace PILOT_RT
{
    [Serializable]
    [StructLayout(LayoutKind.Explicit, Size = STRING.Length)]
    [DebuggerDisplay("{Value}")]
    public unsafe class STRING
    {
        // based on: https://blogs.msdn.microsoft.com/nativeconcurrency/2008/04/18/accessing-buffers-and-marshaling-vectors-across-the-clr-abi/
        [FieldOffset(0)] public byte Item;
        public const int Length = 80;

        public string Value
        {
            get
            {
                fixed (byte* ptr = &this.Item)
                {
                    int length = 0;
                    // Stops at the first zero byte or after 80 bytes, so a full buffer without a
                    // terminator yields all 80 characters, decoded as ANSI.
                    while (length < STRING.Length && ptr[length] != 0)
                        ++length;
                    return System.Runtime.InteropServices.Marshal.PtrToStringAnsi(new IntPtr(ptr), length);
                }
            }
        }
    }
}
