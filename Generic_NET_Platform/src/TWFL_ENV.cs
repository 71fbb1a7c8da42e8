/*
 * Resolves SDcardDir under the user profile when the class is first used.
 */
using System;
using System.IO;

namespace Generic_NET_Platform
{
    public static class TWFL_ENV
    {
        #region static permanent constants
        public static string SDcardDir = "/mnt/sdcard";

        #endregion

        static TWFL_ENV()
        {
            // The leading slash is trimmed so Path.Combine appends instead of keeping the absolute
            // path. A profile of /home/u yields /home/u/mnt/sdcard.
            SDcardDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), SDcardDir.TrimStart('/'));
           
        }
    }
}
