using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Microsoft.Xaml.Behaviors;

namespace belvaro.Behaviors
{
    /// <summary>
    /// Listens for focus on the descendants that exist at load and scrolls the focused element into
    /// view.
    /// </summary>
    public class ScrollToSelectedItemBahavior : BehaviorBase<ScrollViewer>
    {
        private const int SCROLL_PADDING = 10;

        #region Override Methods

        protected override void OnLoaded()
        {
            base.OnLoaded();
            foreach (FrameworkElement child in VisualHelper.GetVisualChildren<FrameworkElement>(AssociatedObject))
            {
                child.GotFocus += ControlOnGotFocus;
            }
        }

        protected override void OnUnloaded()
        {
            base.OnUnloaded();
            foreach (FrameworkElement child in VisualHelper.GetVisualChildren<FrameworkElement>(AssociatedObject))
            {
                child.GotFocus -= ControlOnGotFocus;
            }
        }

        /// <summary>
        /// set focus board of scrollviewer depends on position of FrameworkElement with focus
        /// </summary>
        private void ControlOnGotFocus(object sender, RoutedEventArgs e)
        {
            // Takes the focused element's top-left corner in viewer coordinates, and only that
            // corner is tested. If it lies outside the viewport, the offset moves so the corner
            // sits SCROLL_PADDING pixels from the top or left edge. With VerticalOffset 200, Y 350
            // and ViewportHeight 300, the new offset is 200 + 350 - 10 = 540.
            // A focused content element such as a Hyperlink is not a visual and is left alone.
            if (!(e.OriginalSource is FrameworkElement element))
                return;
            Point elemScreenPos = element.TransformToVisual(AssociatedObject).Transform(new Point(0, 0));
            if (elemScreenPos.Y < 0 || elemScreenPos.Y > AssociatedObject.ViewportHeight)
                AssociatedObject.ScrollToVerticalOffset(AssociatedObject.VerticalOffset + elemScreenPos.Y - SCROLL_PADDING);
            if (elemScreenPos.X < 0 || elemScreenPos.X > AssociatedObject.ViewportWidth)
                AssociatedObject.ScrollToHorizontalOffset(AssociatedObject.HorizontalOffset + elemScreenPos.X - SCROLL_PADDING);
        }
        #endregion
    }
}
