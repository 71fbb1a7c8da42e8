/*
 * Turns an IEC STRING byte array into a .NET string by reading bytes as ANSI up to the first zero
 * or the array end.
 */
using System;
using System.Runtime.InteropServices;

namespace PILOT_MT_LIB
{
    public static class StringHelper
    {
        static public unsafe String FromArray(byte[] array)
        {

            fixed (byte* ptrBuff = &array[0])
            {
                int pos = 0;
                for (; pos < array.Length && array[pos] != 0; pos++) ;
                return Marshal.PtrToStringAnsi((IntPtr)ptrBuff, pos);
            }
        }
    }
}
