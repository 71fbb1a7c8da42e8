/*
 * Provides two comparers that pass the comparison to SafeNativeMethods.NaturalCompare: one takes
 * plain strings and the other takes FileInfo objects and compares them by file name. Each can be
 * used through both the generic and the non-generic IComparer.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace belvaro
{
    public class NaturalStringComparer : IComparer, IComparer<string>
    {
        public int Compare(string a, string b)
        {
            return SafeNativeMethods.NaturalCompare(a, b);
        }

        public int Compare(object x, object y)
        {
            return Compare((string)x, (string)y);
        }
    }

    public sealed class NaturalFileInfoNameComparer : IComparer, IComparer<FileInfo>
    {
        public int Compare(FileInfo a, FileInfo b)
        {
            return SafeNativeMethods.NaturalCompare(a.Name, b.Name);
        }

        /// <summary>
        /// Both arguments must be non-null FileInfo instances, since the cast must succeed and Name
        /// is read from each.
        /// </summary>
        public int Compare(object x, object y)
        {
            return Compare((FileInfo)x, (FileInfo)y);
        }
    }
}
