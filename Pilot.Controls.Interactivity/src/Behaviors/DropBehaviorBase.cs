using belvaro.Adorners;
using System.Windows;

namespace belvaro.Behaviors
{
    /// <summary>
    /// Makes the associated element a drop target: a drop adorner follows the drag while it is
    /// over the element, and a drop hands the dragged data to DoDropOperation.
    /// </summary>
    public abstract class DropBehaviorBase<TControl, TDataContext> : BehaviorBase<TControl>
        where TControl : FrameworkElement
        where TDataContext : class
    {
        private DropAdorner _dropAdorner;

        protected override void OnLoaded()
        {
            base.OnLoaded();
            AssociatedObject.AllowDrop = true;
            AssociatedObject.DragEnter += OnDragEnter;
            AssociatedObject.DragOver += OnDragOver;
            AssociatedObject.DragLeave += OnDragLeave;
            AssociatedObject.Drop += OnDrop;
        }

        protected override void OnUnloaded()
        {
            AssociatedObject.DragEnter -= OnDragEnter;
            AssociatedObject.DragOver -= OnDragOver;
            AssociatedObject.DragLeave -= OnDragLeave;
            AssociatedObject.Drop -= OnDrop;
            RemoveDropAdorner();
            base.OnUnloaded();
        }

        /// <summary>
        /// Applies the dropped data; returns whether it was taken.
        /// </summary>
        protected abstract bool DoDropOperation(object dragData, DragEventArgs e);

        /// <summary>
        /// Creates the adorner shown while the drag is over the element, or null for none.
        /// </summary>
        protected abstract DropAdorner OnInitializeDropAdorner(DragEventArgs e);

        protected virtual void OnUpdateDropAdorner(DragEventArgs e)
        {
            _dropAdorner?.InvalidateVisual();
        }

        private void OnDragEnter(object sender, DragEventArgs e)
        {
            RemoveDropAdorner();
            _dropAdorner = OnInitializeDropAdorner(e);
        }

        private void OnDragOver(object sender, DragEventArgs e)
        {
            // The adorner follows the pointer: once it leaves the adorned element, a new adorner is
            // made for what is under it now.
            if (_dropAdorner == null
                || !new Rect(_dropAdorner.AdornedElement.RenderSize).Contains(e.GetPosition(_dropAdorner.AdornedElement)))
            {
                RemoveDropAdorner();
                _dropAdorner = OnInitializeDropAdorner(e);
            }
            OnUpdateDropAdorner(e);
        }

        private void OnDragLeave(object sender, DragEventArgs e)
        {
            RemoveDropAdorner();
        }

        private void OnDrop(object sender, DragEventArgs e)
        {
            RemoveDropAdorner();
            var formats = e.Data.GetFormats();
            var dragData = formats.Length > 0 ? e.Data.GetData(formats[0]) : null;
            e.Handled = DoDropOperation(dragData, e);
        }

        private void RemoveDropAdorner()
        {
            _dropAdorner?.Dispose();
            _dropAdorner = null;
        }
    }
}
