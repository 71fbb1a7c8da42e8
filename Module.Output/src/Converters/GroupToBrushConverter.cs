/*
 * Maps a group number to one of 26 fixed brushes, so each group gets a repeatable colour. The
 * number wraps around the palette by remainder.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace Module.Output.Converters
{
    [ValueConversion(typeof(int), typeof(Brush))]
    internal class GroupToBrushConverter : IValueConverter
    {
        private static readonly List<Brush> _brushes = new List<Brush>
        {
            Brushes.Aqua,Brushes.Blue,Brushes.BlueViolet,Brushes.Brown,Brushes.CadetBlue,Brushes.Chartreuse,Brushes.Coral,Brushes.CornflowerBlue,
            Brushes.Crimson, Brushes.Cyan, Brushes.Firebrick,Brushes.ForestGreen,Brushes.Fuchsia,Brushes.Gold,Brushes.Green,Brushes.HotPink,Brushes.Indigo,
            Brushes.Lime,Brushes.Magenta,Brushes.Orange,Brushes.Red, Brushes.RoyalBlue,Brushes.Tomato,Brushes.Turquoise,Brushes.Violet,Brushes.Yellow
        };
        #region Implementation of IValueConverter

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only long and string inputs are read. Any other type, including a boxed int, and any
            // unparsable string stay at 0 and get the first brush.
            long number = 0;
            if (value is long)
            {
                number = (long) value;
            }
            else if (value is string)
            {
                long.TryParse((string) value, out number);
            }

            // Example: 27 % 26 = 1 selects Blue, and 26 wraps back to Aqua at index 0.
            return _brushes[(int) (number % _brushes.Count)];
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
