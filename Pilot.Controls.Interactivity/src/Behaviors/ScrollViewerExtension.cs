/*
 * Attached Opacity property for a ScrollViewer, or for an element that contains one. On change it
 * finds the viewer's two template scroll bars and gives them the clamped opacity. It also switches
 * each bar that isn't Disabled between Hidden, for an opacity of zero, and Visible.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace belvaro.Behaviors
{
    /// <summary>
    /// Скроллбар для отображения скролла при наведении на область
    /// </summary>
    public class ScrollViewerExtension
    {
        #region DependecyProperties

        public static readonly DependencyProperty OpacityProperty =
            DependencyProperty.RegisterAttached("Opacity", typeof(double), typeof(ScrollViewerExtension), new FrameworkPropertyMetadata(0d, OpacityOnChanged));

        #endregion
       
        #region Функции

        private static void OpacityOnChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // The property may be set on the viewer itself or on an ancestor, in which case a
            // ScrollViewer below it is looked up; with none found, nothing happens.
            var scrollViewer = d as ScrollViewer;
            if (scrollViewer == null)
            {
                scrollViewer = VisualHelper.FindVisualChild<ScrollViewer>(d);
                if (scrollViewer == null) return;
            }

            // Applying the template first makes sure its named parts exist before FindName looks
            // them up, even if the viewer has not been laid out yet.
            scrollViewer.ApplyTemplate();

            var vBar = (ScrollBar)scrollViewer.Template.FindName("PART_VerticalScrollBar", scrollViewer);
            var hBar = (ScrollBar)scrollViewer.Template.FindName("PART_HorizontalScrollBar", scrollViewer);

            // Both named bars are required; a template that lacks either one leaves the viewer
            // untouched.
            if (hBar == null || vBar == null)
                return;
            
            var value = (double)e.NewValue;
            value = value < 0 ? 0 : value;
            value = value > 1 ? 1 : value;
            
            vBar.Opacity = hBar.Opacity = value;

            // A Disabled direction stays disabled, so this extension can never turn on a scroll
            // direction the viewer turned off.
            if (scrollViewer.HorizontalScrollBarVisibility != ScrollBarVisibility.Disabled)
            {
                // After clamping, only an opacity of exactly 0 is at or below double.Epsilon, so 0
                // hides the bar while 0.01 or 0.3 shows it.
                scrollViewer.HorizontalScrollBarVisibility = value <= double.Epsilon ? ScrollBarVisibility.Hidden : ScrollBarVisibility.Visible;
            }
            if (scrollViewer.VerticalScrollBarVisibility != ScrollBarVisibility.Disabled)
            {
                scrollViewer.VerticalScrollBarVisibility = value <= double.Epsilon ? ScrollBarVisibility.Hidden : ScrollBarVisibility.Visible;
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
