/*
 * Walks the WPF visual tree: upward to the nearest ancestor of a given type, and downward to
 * collect or find descendants of a type, depth-first. VisualChildOf tests containment by climbing
 * through visual, templated, logical and items-control parents. ZIndexHelper uses GetVisualParent
 * and GetVisualChildren.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Media3D;

namespace belvaro;

public static class VisualHelper
{
    public static T GetVisualParent<T>(this DependencyObject element) where T : FrameworkElement
    {
        // The search starts from element but tests only its ancestors, so element itself is never
        // returned; null comes back when no ancestor matches.
        var parent = element;

        while (parent is not null) {
            parent = VisualTreeHelper.GetParent(parent);

            if (parent is T)
                return (T)parent;
        }

        return default;
    }

    public static IEnumerable<T> GetVisualChildren<T>(DependencyObject element) where T : FrameworkElement
    {
        // The walk is depth-first, pre-order and lazy: each match is yielded before its own
        // descendants, and matches nested inside matches are yielded too.
        for (var i = 0; i < VisualTreeHelper.GetChildrenCount(element); i++) {
            var child = VisualTreeHelper.GetChild(element, i);

            if (child is T)
                yield return (T)child;

            foreach (var grandChild in GetVisualChildren<T>(child))
                yield return grandChild;
        }
    }

    public static T FindVisualChild<T>(this DependencyObject element) where T : FrameworkElement
    {
        // Returns the first match in depth-first order, searching a child's whole subtree before
        // its next sibling; element itself is not tested.
        for (var i = 0; i < VisualTreeHelper.GetChildrenCount(element); i++) {
            var child = VisualTreeHelper.GetChild(element, i);

            if (child is T)
                return (T)child;

            var result = FindVisualChild<T>(child);

            if (result is not null)
                return result;
        }

        return default;
    }

    public static T FindVisualChild<T>(DependencyObject element, string name) where T : FrameworkElement
    {
        for (var i = 0; i < VisualTreeHelper.GetChildrenCount(element); i++) {
            var child = VisualTreeHelper.GetChild(element, i);

            // A child of type T with a different name is not returned, but its descendants are
            // still searched.
            if (child is T)
                if (((T)child).Name == name)
                    return (T)child;

            var result = FindVisualChild<T>(child, name);

            if (result is not null)
                return result;
        }

        return default;
    }

    /// <summary>
    /// Reports whether parent encloses elem by climbing, in order, through visual parents,
    /// templated parents, the logical parent and the owning ItemsControl; an element counts as its
    /// own child.
    /// </summary>
    public static bool VisualChildOf(DependencyObject elem, DependencyObject parent)
    {
        if (elem is null)
            throw new System.ArgumentNullException();

        if (parent is null)
            return false;

        if (elem == parent)
            return true;

        // The templated parent is tried only when the visual parent is not a Visual or Visual3D,
        // for example when it is null at a tree root.
        if (elem is Visual || elem is Visual3D) {
            // It's a visual, so use VisualTreeHelper to get parent
            var interimParent = VisualTreeHelper.GetParent(elem);

            // If this isn't our target control, look further
            // else the method has reached the specified type
            if (interimParent == parent)
                return true;

            // If the return is something else (like another decorator)
            // go on looking
            if (interimParent is Visual || interimParent is Visual3D)
                return VisualChildOf(interimParent, parent);

            // Control may be inside templated control, so check templated parent too.
            if (elem is FrameworkElement) {
                interimParent = ((FrameworkElement)elem).TemplatedParent;

                if (interimParent == parent)
                    return true;

                if (interimParent is Visual || interimParent is Visual3D)
                    return VisualChildOf(interimParent, parent);
            }
        } else
          if (elem is FrameworkContentElement) {
            // It's a content element, so try getting the templated parent
            var interimParent = ((FrameworkContentElement)elem).TemplatedParent;

            if (interimParent == parent)
                return true;

            // If the return is something else (like another decorator)
            // go on looking
            if (interimParent is Visual || interimParent is Visual3D)
                return VisualChildOf(interimParent, parent);
        }

        // Finally try the Framework/ContentElement's parent
        var parentEl = LogicalTreeHelper.GetParent(elem);

        // Once a logical parent exists, its answer is final, so the ItemsControl step below runs
        // only for elements without a logical parent.
        if (parentEl is not null) {
            if (parentEl == parent)
                return true;

            return VisualChildOf(parentEl, parent);
        }

        // As a last resort, the ItemsControl that generated elem as an item container, if there is
        // one, is treated as a parent.
        var itemsControl = ItemsControl.ItemsControlFromItemContainer(elem);

        if (itemsControl == parent)
            return true;

        if (itemsControl is not null)
            if (VisualChildOf(itemsControl, parent))
                return true;

        // Unable to find the specified parent, so return false
        return false;
    }

    public static void PrintVisualTree(object source)
    {
        var sources = new List<object>();

        // Each step moves to the nearest FrameworkElement visual ancestor, so the list holds
        // source followed by its FrameworkElement ancestors, nearest first; source must be a
        // DependencyObject or the cast throws.
        for (var element = (DependencyObject)source; element is not null; element = GetVisualParent<FrameworkElement>(element))
            sources.Add(element);

        for (var i = sources.Count; i > 0; i--) {
        }
    }
}
