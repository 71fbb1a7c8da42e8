using belvaro.Adorners;
using System;
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;

namespace belvaro.Behaviors
{
    /// <summary>
    /// Adds drop behavior to item controls
    /// supporting adorner lines (rich drop adorner).
    /// </summary>
    /// <remarks>
    /// The <see cref="DropLineAdorner"/> is orientated depending on
    /// the associated <see cref="ItemsControl"/> panel orientation.
    /// </remarks>
    public class ItemsControlDropBehavior<TDataContext>
        : DropBehaviorBase<ItemsControl, TDataContext>
        where TDataContext : class
    {
        /// <summary>
        /// Kept after creation so OnUpdateDropAdorner can move the line to the other side of the
        /// item without building a new adorner.
        /// </summary>
        private DropLineAdorner _dropLineAdorner;

        /// <summary>
        /// Default implementation checks whether the data should be copied
        /// on apply to the items source collection, otherwise it adds it
        /// to the underlying items collection; does not remove it from the
        /// data context.
        /// </summary>
        protected override bool DoDropOperation(object dragData, DragEventArgs e)
        {
            // No data means nothing is added and no effect is set.
            if (dragData == null)
            {
                return false;
            }

            // Holding Ctrl reports Copy, otherwise Move. This only informs the drag source,
            // because this method never removes data from where it came from.
            bool ctrlKey = e.KeyStates.HasFlag(DragDropKeyStates.ControlKey);

            // set the effect property (for that evt-args) to copy or move, accordingly
            e.Effects = ctrlKey
                ? DragDropEffects.Copy
                : DragDropEffects.Move;

            // try to AddItem
            bool added;
            if (TryGetInsertionIndex(
                AssociatedObject, e, out int insertIndex))
            {
                // Insert before or after the item under the pointer.
                added = AddItem(dragData, insertIndex);
            }
            else
            {
                // Nothing under the pointer (for example empty space in the list), so append.
                added = AddItem(dragData);
            }

            // A drop that could not be applied reports no effect, so the source keeps the item.
            if (!added)
                e.Effects = DragDropEffects.None;
            return added;
        }

        protected override DropAdorner OnInitializeDropAdorner(DragEventArgs e)
        {
            var itemsControl = AssociatedObject;
            var adornerLayer = AdornerLayer.GetAdornerLayer(AssociatedObject);
            // Without an adorner layer no line is shown, but the drop itself still works.
            if (adornerLayer is null)
            {
                return null;
            }

            // get item from point
            FrameworkElement item = UIHelper.GetItemContainerFromPointInItemsControl(
                itemsControl, e.GetPosition(itemsControl));

            // make sure that the drop target container presenter is there
            if (item != null)
            {
                // get drop order scale
                bool isTopHalf = IsDropPointBeforeItem(itemsControl, e);

                // get panel orientation
                var orientation = UIHelper.GetPanelOrientation(
                    UIHelper.GetItemsPanel(itemsControl));

                // create an adorner instance
                _dropLineAdorner = new DropLineAdorner(item, adornerLayer)
                {
                    IsTopHalf = isTopHalf,
                    Orientation = orientation,
                };

                return _dropLineAdorner;
            }

            // The pointer is not over an item container, so no line is drawn.
            return null;
        }

        protected override void OnUpdateDropAdorner(DragEventArgs e)
        {
            // update drop adorner
            if (_dropLineAdorner != null)
            {
                // get drop order scale
                bool isTopHalf = IsDropPointBeforeItem(
                    AssociatedObject, e);

                // update adorner
                _dropLineAdorner.IsTopHalf = isTopHalf;
            }

            // The side is updated before the base update runs.
            base.OnUpdateDropAdorner(e);
        }

        /// <summary>
        /// Adds data to the underlying items source (if any),
        /// otherwise to the items collection of the control.
        /// A negative index appends the item to the end.
        /// </summary>
        /// <param name="item">Data item.</param>
        /// <param name="insertIndex">Index.</param>
        /// <returns>False when the drop could not be applied.</returns>
        protected virtual bool AddItem(
            object item, int insertIndex = -1)
        {
            var itemsControl = this.AssociatedObject;

            // get source collection
            IList sourceCollection = null;
            if (itemsControl.ItemsSource is ListCollectionView listCollectionView)
            {
                // If the view's source is not an IList, this stays null and the control's Items
                // collection is used instead.
                sourceCollection = listCollectionView.SourceCollection
                    as IList;
            }
            else if (itemsControl.ItemsSource is IList listView)
            {
                sourceCollection = listView;
            }

            // Failures are swallowed, such as a fixed-size or read-only list, an element of the
            // wrong type, or an index out of range. The drop is left unapplied and false returned.
            try
            {
                // >- determine if there's a collection
                if (sourceCollection != null)
                {
                    // A negative index, the default, means append.
                    if (insertIndex < 0)
                    {
                        // >- add to collection, no order
                        sourceCollection.Add(item);
                    }
                    else
                    {
                        // >- insert into collection, following order (insertIndex)
                        sourceCollection.Insert(insertIndex, item);
                    }
                }
                else
                {
                    // >- there's no source collection to add, add it to items
                    if (insertIndex < 0)
                    {
                        // Reached only when ItemsSource is not a list.
                        itemsControl.Items.Add(item);
                    }
                    else
                    {
                        itemsControl.Items.Insert(insertIndex, item);
                    }
                }
            }
            catch (Exception)
            {
                // >- ignore if there's any issue with the data type/ collections in this drag & drop operation.
                return false;
            }
            return true;
        }

        /// <summary>
        /// Resolves the target collection the same way as AddItem, and ignores failures in the same
        /// way.
        /// </summary>
        protected virtual void RemoveItem(object itemToRemove)
        {
            var itemsControl = this.AssociatedObject;

            // get source collection
            IList sourceCollection = null;
            if (itemsControl.ItemsSource is ListCollectionView listCollectionView)
            {
                sourceCollection = listCollectionView.SourceCollection
                    as IList;
            }
            else if (itemsControl.ItemsSource is IList listView)
            {
                sourceCollection = listView;
            }

            try
            {
                // >- determine if there's a collection
                if (sourceCollection != null)
                {
                    // >- remove item
                    sourceCollection.Remove(itemToRemove);
                }
                else
                {
                    // >- there's no source collection, remove it from items container
                    itemsControl.Items.Remove(itemToRemove);
                }
            }
            catch (Exception)
            {
                // ignore
            }
        }

        /// <summary>
        /// Gets the index at which dropped data should be inserted,
        /// based on the item container under the drop point.
        /// Returns false (index set to the items count) when
        /// there's no item container under the drop point.
        /// </summary>
        public static bool TryGetInsertionIndex(ItemsControl itemsControl, DragEventArgs e, out int index)
        {
            // get drop target
            FrameworkElement item = UIHelper.GetItemContainerFromPointInItemsControl(itemsControl, e.GetPosition(itemsControl));

            if (item != null)
            {
                // IndexFromContainer gives -1 for a container this control did not generate.
                index = itemsControl.ItemContainerGenerator.IndexFromContainer(item);

                bool isTopHalf = IsDropPointBeforeItem(itemsControl, e);
                if (!isTopHalf)
                {
                    // A pointer on the second half of item 2 gives index 3, so the data lands
                    // after that item.
                    index += 1;
                }

                return true;
            }

            // default case is append to the end
            index = itemsControl.Items.Count;
            // Here the index equals Items.Count, which is an append position.
            return false;
        }

        /// <summary>
        /// Whether drop point in ItemsControl is considered 'first' of
        /// that element (left half if horizontal/top half if vertical),
        /// or it should be considered 'last' (otherwise).
        /// </summary>
        public static bool IsDropPointBeforeItem(ItemsControl itemsControl, DragEventArgs e)
        {
            // get drop target
            FrameworkElement item = UIHelper.GetItemContainerFromPointInItemsControl(itemsControl, e.GetPosition(itemsControl));

            if (item != null)
            {
                // get content presenter center point
                Point pos = e.GetPosition(item);

                // calculate item drop position
                double x, y;

                var orientation = UIHelper.GetPanelOrientation(
                    UIHelper.GetItemsPanel(itemsControl));

                // x is the pointer offset along the panel's axis and y is the item's extent.
                // Vertical, 40 high, pointer Y 15: 15 < 20, so the drop goes before the item.
                if (orientation == Orientation.Horizontal)
                {
                    x = pos.X;
                    y = item.ActualWidth;
                }
                else
                {
                    x = pos.Y;
                    y = item.ActualHeight;
                }

                // return whether pointer is on the first half of element
                return x < (y / 2d);
            }

            // Without a container the drop counts as "after".
            return false;
        }
    }
}
