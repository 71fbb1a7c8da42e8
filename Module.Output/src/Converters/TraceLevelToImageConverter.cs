/*
 * Maps a TraceLevel to one of three images assigned through the properties, for WPF bindings.
 * Levels other than Error, Warning and Info give no image, and converting back is not supported.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace Module.Output.Converters
{
    [ValueConversion(typeof(TraceLevel), typeof(ImageSource))]
    class TraceLevelToImageConverter : IValueConverter
    {
        public ImageSource Error { get; set; }
        public ImageSource Warning { get; set; }
        public ImageSource Info { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Unboxing throws when value is null.
            switch ((TraceLevel)value)
            {
                case TraceLevel.Error: return Error;
                case TraceLevel.Warning: return Warning;
                case TraceLevel.Info: return Info;
                // Off and Verbose end up here, so their rows show no image.
                default: return null;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
