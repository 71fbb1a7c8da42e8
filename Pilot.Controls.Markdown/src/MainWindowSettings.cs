/*
 * Exposes the font family and size of the application's main window, falling back to the system
 * caption font when no main window is set; both values are read afresh on each get, not cached.
 */
using System.Windows;
using System.Windows.Media;

namespace Pilot.Controls.Markdown
{
    public static class MainWindowSettings
    {
        public static FontFamily FontFamily
        {
            get
            {
                if (Application.Current.MainWindow != null)
                {
                    return Application.Current.MainWindow.FontFamily;
                }

                return SystemFonts.CaptionFontFamily;
            }
        }

        public static double FontSize
        {
            get
            {
                if (Application.Current.MainWindow != null)
                {
                    return Application.Current.MainWindow.FontSize;
                }

                return SystemFonts.CaptionFontSize;
            }
        }
    }
}
