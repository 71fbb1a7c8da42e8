/*
 * Flattens a bound string onto one line by deleting every carriage return and line feed. Null or
 * non-string input becomes an empty string.
 */
namespace Module.Output.Converters
{
    using System;
    using System.Globalization;
    using System.Windows.Data;

    [ValueConversion(typeof(string), typeof(string))]
    internal class RemoveNewLineConverter : IValueConverter
    {
        #region Implementation of IValueConverter

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The platform newline goes first, then lone CR and LF, so a\r\nb and a\nb both become
            // ab.
            return (value as string ?? string.Empty).Replace(Environment.NewLine, string.Empty)
                .Replace("\r", string.Empty)
                .Replace("\n", string.Empty);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
