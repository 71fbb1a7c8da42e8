/*
 * Shifts a bound number up by a fixed 3 for display bindings; converting back is not supported.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace belvaro.VisualDesigner
{
    class HitPathThicknessConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The unboxing cast needs a boxed double, so an int or null value throws; for example,
            // 1.0 becomes 4.0.
            double v = (double)value;
            double d = 3;
            return v + d;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
