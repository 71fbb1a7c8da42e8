using System.Windows;
using System.Windows.Controls;

namespace belvaro.Behaviors
{
    public class MaxLinesAttachedProperty
    {
        public static DependencyProperty MaxLinesProperty =
            DependencyProperty.RegisterAttached(
            "MaxLines",
            typeof(int),
            typeof(MaxLinesAttachedProperty),
            new PropertyMetadata(0, new PropertyChangedCallback(OnMaxLinesChanged)));

        public static void SetMaxLines(ItemsControl element, int value)
        {
            if (element != null)
            {
                element.SetValue(MaxLinesProperty, value);
            }
        }

        public static int GetMaxLines(ItemsControl element)
        {
            if (element != null)
            {
                return (int)element.GetValue(MaxLinesProperty);
            }

            return 0;
        }

        private static void OnMaxLinesChanged(
            DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            if (sender is ItemsControl itemsControl)
            {
                var maxLines = (int)e.NewValue;
                // The default 0, and also 1, leave the height untouched, and so does a control
                // that has no laid-out items to measure.
                if (maxLines > 1 && itemsControl.ActualHeight > 0 && itemsControl.Items.Count > 0)
                {
                    // Line height is estimated as ActualHeight divided by the item count. For
                    // example, 200 high with 10 items and MaxLines 3 gives 60. This runs only when
                    // MaxLines changes; a control with no Height set takes the estimate.
                    var height = itemsControl.ActualHeight / itemsControl.Items.Count * maxLines;
                    itemsControl.Height = double.IsNaN(itemsControl.Height) ? height : System.Math.Min(itemsControl.Height, height);
                }
            }
        }
    }
}
