using Pilot.Iec61131;
using System;
using System.Runtime.InteropServices;

namespace Generic_NET_Platform
{
    internal class StringHelper
    {
        public static T CastTo<T>(object array)
        {
            if (array is T)
            {
                T result = (T)array;
                return result;
            }
            throw new NotImplementedException(string.Format("CastTo<{0}>(object {1})", typeof(T), (array != null) ? array.GetType() : null));
        }
        #region Convert array to strings

        public static unsafe String FromArray(byte[] array)
        {
            if (array.Length == 0) return String.Empty;
            fixed (byte* pChars = &array[0])
            {
                int len = 0;
                while (len < array.Length && array[len] != 0)
                {
                    len++;
                }
                string s = Marshal.PtrToStringAnsi((IntPtr)pChars, len);
                return s;
            }
        }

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
