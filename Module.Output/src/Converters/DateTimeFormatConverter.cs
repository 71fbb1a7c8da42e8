/*
 * Formats a bound DateTime with the format string from the second bound value, always in en-US
 * culture. Any other first value yields an empty string.
 */
namespace Module.Output.Converters
{
    using System;
    using System.Globalization;
    using System.Windows.Data;

    internal class DateTimeFormatConverter : IMultiValueConverter
    {
        #region Implementation of IMultiValueConverter

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values[0] is DateTime date)
            {
                var format = values[1].ToString();
                // The fixed culture means the binding's culture argument has no effect on month or
                // day names.
                return date.ToString(format, CultureInfo.GetCultureInfo("en-US"));
            }

            return string.Empty;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
