/*
 * Attached Opacity property that, on each change, clamps the value into the range 0 to 1. It then
 * writes the result to the Opacity of every ScrollBar that VisualHelper.GetVisualChildren returns
 * for the element.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls.Primitives;

namespace belvaro.Behaviors
{
    /// <summary>
    /// Скроллбар для отображения скролла при наведении на область
    /// </summary>
    [System.Obsolete("Use the ScrollViewerExtension instead this")]
    public class ScrollBarExtension
    {
        #region DependecyProperties

        public static readonly DependencyProperty OpacityProperty =
            DependencyProperty.RegisterAttached("Opacity", typeof(double), typeof(ScrollBarExtension), new FrameworkPropertyMetadata(0d, OpacityOnChanged));

        #endregion
       
        #region Функции

        private static void OpacityOnChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // The bars are collected only when the value changes, so the element's visual tree
            // must already contain them at that moment.
            var scrollBars = VisualHelper.GetVisualChildren<ScrollBar>(d).ToList();
            var value = (double)e.NewValue;
            // Clamps the value into 0..1, so 1.5 becomes 1 and -0.2 becomes 0.
            value = value < 0 ? 0 : value;
            value = value > 1 ? 1 : value;

            foreach (var scrollBar in scrollBars)
            {
                scrollBar.Opacity = value;
            }
        }

        public static void SetOpacity(UIElement element, double value)
        {
            element.SetValue(OpacityProperty, value);
        }

        public static double GetOpacity(UIElement element)
        {
            return (double)element.GetValue(OpacityProperty);
        }

        #endregion
    }
}
