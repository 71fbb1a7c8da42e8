/*
 * Attached properties for ItemsControls that add scrolling behavior. UseHorizontalScrolling turns
 * the mouse wheel into horizontal scrolling, optionally only while given modifier keys are held.
 * AutoScrollToSelected brings a ListBox's selected item into view and focuses it. PanningMode is
 * copied onto the inner ScrollViewer. Each feature works by attaching or detaching a static
 * handler, or by writing a value, in its property-changed callback.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace belvaro.Behaviors
{
    public static class ScrollingBehavior
    {
        /// <summary>
        /// Changing the value to true subscribes the wheel handler and changing it to false
        /// unsubscribes it. The callback runs only when the value actually changes, so setting true
        /// twice does not subscribe twice.
        /// </summary>
        public static readonly DependencyProperty UseHorizontalScrollingProperty =
            DependencyProperty.RegisterAttached("UseHorizontalScrolling",
                                                typeof(bool),
                                                typeof(ScrollingBehavior),
                                                new PropertyMetadata(false, UseHorizontalScrollingOnChanged));

        /// <summary>
        /// Read by the wheel handler each time the wheel turns, so changing it takes effect without
        /// resubscribing.
        /// </summary>
        public static readonly DependencyProperty ModifierKeysProperty =
            DependencyProperty.RegisterAttached("ModifierKeys",
                                                typeof(ModifierKeys),
                                                typeof(ScrollingBehavior),
                                                new PropertyMetadata(ModifierKeys.None));

        public static readonly DependencyProperty AutoScrollToSelectedProperty =
           DependencyProperty.RegisterAttached("AutoScrollToSelected",
                                               typeof(bool),
                                               typeof(ScrollingBehavior),
                                               new PropertyMetadata(false, AutoScrollToSelectedOnChanged));

        public static readonly DependencyProperty PanningModeProperty =
            DependencyProperty.RegisterAttached("PanningMode",
                typeof(PanningMode),
                typeof(ScrollingBehavior),
                new PropertyMetadata(PanningMode.None, PanningModeOnChanged));
        #region Методы

        /// <summary>
        /// Throws ArgumentException when the property is set on anything that is not an
        /// ItemsControl.
        /// </summary>
        private static void UseHorizontalScrollingOnChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var itemsControl = d as ItemsControl;
            if (itemsControl == null)
                throw new ArgumentException("Element is not an ItemsControl");

            if ((bool)e.NewValue)
                itemsControl.PreviewMouseWheel += OnPreviewMouseWheel;
            else
                itemsControl.PreviewMouseWheel -= OnPreviewMouseWheel;
        }

        private static void OnPreviewMouseWheel(object sender, MouseWheelEventArgs args)
        {

            var modifierKeys = (ModifierKeys)((FrameworkElement)sender).GetValue(ModifierKeysProperty);
            // None means the wheel always scrolls sideways. Otherwise the held modifiers must
            // match exactly: with Shift required, Shift alone scrolls sideways, while Shift+Ctrl
            // gives Shift|Control, which does not match, so the event is left for normal handling.
            if (modifierKeys != ModifierKeys.None && modifierKeys != Keyboard.Modifiers)
                return;

            var scroll = ((FrameworkElement)sender).FindVisualChild<ScrollViewer>();
            if (scroll == null)
                return;

            // An enabled inner ScrollViewer that holds keyboard focus keeps the wheel for itself.
            // A content element such as a Run has no visual parent to search from.
            var orgScrollViewer = (args.OriginalSource as FrameworkElement)?.GetVisualParent<ScrollViewer>();
            if (orgScrollViewer != null &&
                scroll != orgScrollViewer &&
                orgScrollViewer.IsEnabled &&
                orgScrollViewer.IsKeyboardFocusWithin)
                return;

            // Each wheel notch scrolls three lines. A negative Delta, the wheel turned toward the
            // user, moves right, and a positive Delta moves left.
            int stepAmount = 3;
            if (args.Delta < 0)
                for (int i = 0; i < stepAmount; i++)
                    scroll.LineRight();
            else
                for (int i = 0; i < stepAmount; i++)
                    scroll.LineLeft();
            // Marking the event handled keeps the ScrollViewer from also scrolling vertically with
            // the same wheel movement.
            args.Handled = true;
        }

        public static void SetUseHorizontalScrolling(ItemsControl element, bool value)
        {
            element.SetValue(UseHorizontalScrollingProperty, value);
        }

        public static bool GetUseHorizontalScrolling(ItemsControl element)
        {
            return (bool)element.GetValue(UseHorizontalScrollingProperty);
        }

        public static void SetModifierKeys(ItemsControl element, ModifierKeys value)
        {
            element.SetValue(ModifierKeysProperty, value);
        }

        public static ModifierKeys GetModifierKeys(ItemsControl element)
        {
            return (ModifierKeys)element.GetValue(ModifierKeysProperty);
        }

        /// <summary>
        /// Throws ArgumentException for anything that is not a ListBox, even though the setter
        /// accepts any ItemsControl.
        /// </summary>
        private static void AutoScrollToSelectedOnChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var listBox = d as ListBox;
            if (listBox == null)
                throw new ArgumentException("Element is not a ListBox");

            if ((bool)e.NewValue)
            {
                listBox.SelectionChanged += OnSelectionChanged;
            }
            else
            {
                listBox.SelectionChanged -= OnSelectionChanged;
            }
        }

        /// <summary>
        /// ScrollIntoView runs first so a virtualized list can create the item's container. The
        /// container may still be null if it has not been generated yet, in which case focusing is
        /// skipped.
        /// </summary>
        private static void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var listBox = (ListBox)sender;
            // Clearing the selection leaves SelectedItem null, so nothing scrolls or takes focus.
            if (listBox.SelectedItem != null)
            {
                listBox.ScrollIntoView(listBox.SelectedItem);
                var item = (UIElement) listBox.ItemContainerGenerator.ContainerFromItem(listBox.SelectedItem);
                if (item != null)
                {
                    item.Focus();
                }
            }
        }

        public static void SetAutoScrollToSelected(ItemsControl element, bool value)
        {
            element.SetValue(AutoScrollToSelectedProperty, value);
        }

        public static bool GetAutoScrollToSelected(ItemsControl element)
        {
            return (bool)element.GetValue(AutoScrollToSelectedProperty);
        }

        /// <summary>
        /// The mode is written once, when the value changes, to a ScrollViewer found under the
        /// control at that moment. If the template has not produced one yet, the value is not
        /// applied.
        /// </summary>
        private static void PanningModeOnChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var itemsControl = d as ItemsControl;
            if (!(d is ItemsControl))
                throw new ArgumentException("Element is not an ItemsControl");

            var scrollViewer = itemsControl.FindVisualChild<ScrollViewer>();
            if (scrollViewer != null)
            {
                scrollViewer.PanningMode = (PanningMode)e.NewValue;
            }
        }

        public static void SetPanningMode(ItemsControl element, PanningMode value)
        {
            element.SetValue(PanningModeProperty, value);
        }

        public static PanningMode GetPanningMode(ItemsControl element)
        {
            return (PanningMode)element.GetValue(PanningModeProperty);
        }
        #endregion
    }
}
