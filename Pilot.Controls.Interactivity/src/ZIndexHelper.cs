/*
 * Moves an element above or below the other T-typed elements under its nearest Panel ancestor by
 * setting its Panel.ZIndex one past the highest or lowest index among them.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace belvaro;

public static class ZIndexHelper
{
    public static void BringToFront<T>(FrameworkElement element) where T : FrameworkElement
    {
        if (element is null)
            return;

        var parent = VisualHelper.GetVisualParent<Panel>(element);

        if (parent is null)
            return;

        // The search covers all T descendants of the panel, not only its direct children. The cast
        // to int? makes Max return null when there are no other elements, which leaves the index
        // unchanged; with others at 0 and 3, the element gets 4.
        var maxElementZIndex = VisualHelper.GetVisualChildren<T>(parent)
                                           .Where(x => x != element)
                                           .Select(x => (int?)Panel.GetZIndex(x))
                                           .Max();

        if (maxElementZIndex is not null)
            Panel.SetZIndex(element, (int)maxElementZIndex + 1);
    }

    public static void BringToBottom<T>(FrameworkElement element) where T : FrameworkElement
    {
        if (element is null)
            return;

        var parent = VisualHelper.GetVisualParent<Panel>(element);

        if (parent is null)
            return;

        var minElementZIndex = VisualHelper.GetVisualChildren<T>(parent)
                                           .Where(x => x != element)
                                           .Select(x => (int?)Panel.GetZIndex(x))
                                           .Min();

        if (minElementZIndex is not null)
            Panel.SetZIndex(element, (int)minElementZIndex - 1);
    }
}
