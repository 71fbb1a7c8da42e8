/*
 * Checks whether a pack resource exists by trying to open it with Application.GetResourceStream,
 * and counts any exception as absence.
 */
using System;
using System.Diagnostics;
using System.Windows;

namespace belvaro;

public static class ResourceHepler
{
    [DebuggerStepThrough]
    public static bool IsExistsResource(Uri uri)
    {
        try {
            var info = Application.GetResourceStream(uri);
            return info is not null;
        } catch (Exception) {
            return false;
        }
    }

    public static bool IsExistsResource(string uriString)
    {
        // An ill-formed string throws from the Uri constructor, which runs outside the try block.
        return IsExistsResource(new Uri(uriString, UriKind.RelativeOrAbsolute));
    }
}
