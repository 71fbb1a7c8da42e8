/*
 * Holds a shared brush resource key and a converter that collapses an element when its bound
 * connector type reads as None, and shows it for any other type.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace belvaro.VisualDesigner
{
    /// <summary>
    /// Brush keys shared by the designer panel.
    /// </summary>
    public sealed class PanelBrushes
    {
        public const string DottedBrush = "DottedPanelBackgroundBrush";
    }
    /// <summary>
    /// Convert ConnectorType to Visibility
    /// </summary>
    public class ConnectorTypeToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            ConnectorType conType = ConnectorType.None;
            // Parses the value's text and ignores the result flag, so an unparsable string leaves
            // conType at the enum's default rather than the None set above; a null value throws on
            // ToString.
            Enum.TryParse(value.ToString(), out conType);
            if (conType == ConnectorType.None)
                return System.Windows.Visibility.Collapsed;
            return System.Windows.Visibility.Visible;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
