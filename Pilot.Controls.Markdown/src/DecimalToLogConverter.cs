/*
 * Maps values between a linear scale and natural-log space for WPF bindings. Convert takes the
 * natural log of a double, or of each element of a DoubleCollection into a new collection, and
 * ConvertBack applies Exp to undo it. Any other value type passes through unchanged.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using System.Windows.Media;

namespace Pilot.Controls.Markdown
{
    [ValueConversion(typeof(double), typeof(double))]
    public class DecimalToLogConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is double d)
            {
                // For example, Math.E gives 1 and 1 gives 0, while zero gives negative infinity
                // and negatives give NaN.
                return Math.Log(d);
            } 
            if (value is DoubleCollection doubles)
            {
                return new DoubleCollection(doubles.Select(x => Math.Log(x)));
            }
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter,
            CultureInfo culture)
        {
            if (value is double d)
            {
                return Math.Exp(d);
            }
            if (value is DoubleCollection doubles)
            {
                return new DoubleCollection(doubles.Select(x => Math.Exp(x)));
            }
            return value;
        }
    }
}
