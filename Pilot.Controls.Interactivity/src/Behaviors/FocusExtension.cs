/*
 * Two attached boolean properties for WPF elements. Setting IsFocused to true moves keyboard focus
 * to the element. Setting CanFocusListBox to true hooks the element's PreviewMouseDown so that a
 * mouse press selects the ListBoxItem that visually contains it, and setting it to false unhooks
 * that handler.
 */
using System.Windows;
using System.Windows.Controls;

namespace belvaro.Behaviors
{
    /// <summary>
    /// Attached Dependency Property for FrameworkElements that need focus.
    /// </summary>
    public static class FocusExtension
    {
        public static bool GetIsFocused(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsFocusedProperty);
        }
        public static void SetIsFocused(DependencyObject obj, bool value)
        {
            obj.SetValue(IsFocusedProperty, value);
        }
        public static readonly DependencyProperty IsFocusedProperty =
                DependencyProperty.RegisterAttached("IsFocused",
                typeof(bool),
                typeof(FocusExtension),
                new UIPropertyMetadata(false, OnIsFocusedPropertyChanged));
        /// <summary>
        /// WPF runs this callback only when the value actually changes, and only a change to true
        /// calls Focus. A binding must therefore go back to false before a second true will refocus
        /// the element.
        /// </summary>
        private static void OnIsFocusedPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            UIElement uie = (UIElement)d;
            if (uie != null)
            {
                if ((bool)e.NewValue)
                {
                    uie.Focus();
                }
            }
        }

        public static bool GetCanFocusListBox(DependencyObject obj)
        {
            return (bool)obj.GetValue(CanFocusListBoxProperty);
        }

        public static void SetCanFocusListBox(DependencyObject obj, bool value)
        {
            obj.SetValue(CanFocusListBoxProperty, value);
        }

        // Using a DependencyProperty as the backing store for CanFocusListBox.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty CanFocusListBoxProperty =
            DependencyProperty.RegisterAttached("CanFocusListBox", typeof(bool), typeof(FocusExtension), new UIPropertyMetadata(false, OnCanFocusListBoxChanged));

        private static void OnCanFocusListBoxChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            UIElement element = obj as UIElement;
            if (element == null)
            {
                return;
            }
            // Because the callback fires only on real changes, each subscription is matched by one
            // removal, and repeated true values never attach the handler twice.
            if ((bool)args.NewValue)
            {
                element.PreviewMouseDown += FocusOnParent;
            }
            else
            {
                element.PreviewMouseDown -= FocusOnParent;
            }
        }

        /// <summary>
        /// Runs in the tunnelling preview phase, so the item is selected before child controls
        /// handle the click.
        /// </summary>
        private static void FocusOnParent(object sender, RoutedEventArgs e)
        {
            // The sender is the element carrying the property; if it has no ListBoxItem ancestor,
            // nothing is selected.
            ListBoxItem lbi = VisualHelper.GetVisualParent<ListBoxItem>(sender as DependencyObject);

            if (lbi != null)
            {
                lbi.IsSelected = true;
            }
        }
    }
}
