/*
 * Exposes the Windows shell comparison StrCmpLogicalW, which compares embedded digit runs by
 * numeric value, so "item2" orders before "item10".
 */
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using Microsoft.Win32.SafeHandles;

namespace belvaro
{
    [SuppressUnmanagedCodeSecurity]
    public static class SafeNativeMethods
    {
        [DllImport("shlwapi.dll", EntryPoint = "StrCmpLogicalW", CharSet = CharSet.Unicode)]
        public static extern int NaturalCompare(string psz1, string psz2);
    }
}
