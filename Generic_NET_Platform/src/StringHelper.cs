/*
 * Converts between .NET strings and zero-terminated ANSI byte buffers, the two forms a STRING
 * input can take. GetParam picks the conversion by the input's runtime type, and FromArray and
 * ToArray handle the byte-buffer side.
 */
using Pilot.Iec61131;
using System;
using System.Runtime.InteropServices;

namespace Generic_NET_Platform
{
    internal class StringHelper
    {
        /// <summary>
        /// Throws NotImplementedException for a value that is not a T, including null, since null
        /// never passes the is test.
        /// </summary>
        public static T CastTo<T>(object array)
        {
            if (array is T)
            {
                return (T)array;
            }
            throw new NotImplementedException(string.Format("CastTo<{0}>(object {1})", typeof(T), (array != null) ? array.GetType() : null));
        }
        #region Convert array to strings

        public static unsafe String FromArray(byte[] array)
        {
            // An empty array returns early because &array[0] would throw on it.
            if (array.Length == 0) return String.Empty;
            fixed (byte* pChars = &array[0])
            {
                int len = 0;
                // Length stops at the first zero byte or at the array end. For example, {0x41,
                // 0x42, 0, 0x43} yields "AB".
                while (len < array.Length && array[len] != 0)
                {
                    len++;
                }
                return Marshal.PtrToStringAnsi((IntPtr)pChars, len);
            }
        }

        /// <summary>
        /// The reverse of FromArray: writes the string's ANSI bytes into array, cut to fit, and a
        /// terminating zero.
        /// </summary>
        public static unsafe void ToArray(string str, ref byte[] array)
        {
            if (array.Length == 0) return;
            fixed (byte* pChars = &array[0])
            {
                IntPtr ansi = Marshal.StringToHGlobalAnsi(str);
                int len = 0;
                // The copy stops one byte short of the array end to leave room for the terminator.
                // For example, a 4-byte array takes "ABCDE" as "ABC" followed by a zero.
                for (byte* p = (byte*)ansi; len < array.Length - 1 && p[len] != 0; len++)
                    pChars[len] = p[len];
                pChars[len] = 0;
                // Frees the unmanaged ANSI copy made by StringToHGlobalAnsi.
                Marshal.FreeHGlobal(ansi);
            }
        }

        /// <summary>
        /// IN must not be null, because GetType on null throws. A string is returned as is, a
        /// byte[] is read up to its first zero, and any other type yields an empty string.
        /// </summary>
        public static string GetParam(ref object IN, string name)
        {

            String STROUT;
            if (IN.GetType() == typeof(string))
            {
                STROUT = StringHelper.CastTo<string>(IN);
            }
            else if (IN.GetType() == typeof(byte[]))
            {
                STROUT = StringHelper.FromArray((byte[])IN);
            }
            else
            {
                STROUT = String.Empty;
            }
            return STROUT;
        }
        #endregion

    }// class StringHelper
}
