/*
 * Registers a string attached property that any DependencyObject can carry, with static accessors
 * wrapping GetValue and SetValue.
 */
using System.Windows;

namespace belvaro.Controls
{
    public static class DataGridColumnExtensions
    {
        /// <summary>
        /// The default is null, so elements never assigned a group name read back null.
        /// </summary>
        public static readonly DependencyProperty GroupNameProperty = 
            DependencyProperty.RegisterAttached("GroupName", typeof(string), typeof(DataGridColumnExtensions), new PropertyMetadata(null));

        public static string GetGroupName(DependencyObject element)
        {
            return (string)element.GetValue(GroupNameProperty);
        }

        public static void SetGroupName(DependencyObject element, string value)
        {
            element.SetValue(GroupNameProperty, value);
        }
    }
}
