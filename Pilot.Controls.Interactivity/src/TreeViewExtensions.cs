/*
 * Finds the TreeViewItem for a data item, and the data item for a TreeViewItem, at any depth in
 * the tree. Each public method asks the top-level ItemContainerGenerator first. If that fails, it
 * recurses through the realized child containers, because each level's generator knows only its
 * own items. The search for a container expands branches as it goes so that nested containers can
 * be queried.
 */
using System.Collections;
using System.Windows.Controls;

namespace belvaro;

public static class TreeViewExtensions
{
    public static TreeViewItem ContainerFromItem(this ItemsControl treeView, object item)
    {
        var container = (TreeViewItem)treeView.ItemContainerGenerator.ContainerFromItem(item);

        if (container is not null)
            return container;

        return ContainerFromItem(treeView.ItemContainerGenerator, treeView.Items, item);
    }

    private static TreeViewItem ContainerFromItem(ItemContainerGenerator parentItemContainerGenerator, ItemCollection itemCollection, object item)
    {
        TreeViewItem result = null;

        foreach (var childItem in (IEnumerable)itemCollection) {
            if (childItem is null)
                continue;

            // Items with no realized container are skipped, so their branches are never searched.
            var parentContainer = (TreeViewItem)parentItemContainerGenerator.ContainerFromItem(childItem);

            if (parentContainer is null)
                continue;

            // Expands the branch so that its child containers can be produced for the lookup
            // below.
            if (!parentContainer.IsExpanded)
                parentContainer.ExpandSubtree();

            var container = (TreeViewItem)parentContainer.ItemContainerGenerator.ContainerFromItem(item);

            if (container is not null)
                result = container;
            else {
                var childContainer = ContainerFromItem(parentContainer.ItemContainerGenerator, parentContainer.Items, item);

                // A branch holding no match is collapsed again. The loop does not stop at a match,
                // so a later match replaces an earlier one in result, and the branch holding the
                // match stays expanded.
                if (childContainer is not null)
                    result = childContainer;
                else
                    parentContainer.IsExpanded = false;
            }
        }

        return result;
    }

    public static object ItemFromContainer(this ItemsControl treeView, TreeViewItem container)
    {
        var item = treeView.ItemContainerGenerator.ItemFromContainer(container);

        if (item != System.Windows.DependencyProperty.UnsetValue)
            return item;

        return ItemFromContainer(treeView.ItemContainerGenerator, treeView.Items, container);
    }

    private static object ItemFromContainer(ItemContainerGenerator parentItemContainerGenerator, ItemCollection itemCollection, TreeViewItem container)
    {
        foreach (var childItem in (IEnumerable)itemCollection) {
            if (childItem is null)
                continue;

            var childContainer = (TreeViewItem)parentItemContainerGenerator.ContainerFromItem(childItem);

            if (childContainer is null)
                continue;

            var item = childContainer.ItemContainerGenerator.ItemFromContainer(container);

            if (item != System.Windows.DependencyProperty.UnsetValue)
                return item;

            item = ItemFromContainer(childContainer.ItemContainerGenerator, childContainer.Items, container);

            // The recursive call reports failure with null rather than UnsetValue, which is why
            // this check differs from the one above.
            if (item is not null)
                return item;
        }

        return null;
    }
}
