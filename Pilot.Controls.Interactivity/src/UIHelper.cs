using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace belvaro;

/// <summary>
/// Finds item containers and the items panel of an ItemsControl, for drag and drop.
/// </summary>
public static class UIHelper
{
    /// <summary>
    /// The item container under point p (relative to itemsControl), or null.
    /// </summary>
    public static FrameworkElement GetItemContainerFromPointInItemsControl(ItemsControl itemsControl, Point p)
    {
        var element = itemsControl.InputHitTest(p) as DependencyObject;
        while (element != null && element != itemsControl)
        {
            if (itemsControl.ItemContainerGenerator.ItemFromContainer(element) != DependencyProperty.UnsetValue)
                return element as FrameworkElement;
            element = VisualTreeHelper.GetParent(element);
        }
        return null;
    }

    /// <summary>
    /// The panel that lays out the items, or null before the template is applied.
    /// </summary>
    public static Panel GetItemsPanel(ItemsControl itemsControl)
    {
        var presenter = VisualHelper.FindVisualChild<ItemsPresenter>(itemsControl);
        if (presenter == null || VisualTreeHelper.GetChildrenCount(presenter) == 0)
            return null;
        return VisualTreeHelper.GetChild(presenter, 0) as Panel;
    }

    /// <summary>
    /// The orientation of a stacking or wrapping panel; vertical for any other panel.
    /// </summary>
    public static Orientation GetPanelOrientation(Panel panel)
    {
        switch (panel)
        {
            case StackPanel stackPanel: return stackPanel.Orientation;
            case VirtualizingStackPanel virtualizingStackPanel: return virtualizingStackPanel.Orientation;
            case WrapPanel wrapPanel: return wrapPanel.Orientation;
            default: return Orientation.Vertical;
        }
    }
}
