/*
 * Shows an element only for a CollectionViewGroup holding two or more items. Single-item groups,
 * null and any other value give Collapsed, which also takes the element out of layout, and the
 * conversion runs one way only.
 */
namespace Module.Output.Converters
{
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Data;

    [ValueConversion(typeof(CollectionViewGroup), typeof(Visibility))]
    internal class GroupToVisibilityConverter : IValueConverter
    {
        #region Implementation of IValueConverter

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is CollectionViewGroup group && group.ItemCount > 1)
            {
                return Visibility.Visible;
            }

            return Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }

}
