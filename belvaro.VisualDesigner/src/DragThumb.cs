using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls.Primitives;
using belvaro.VisualDesigner;

namespace belvaro.VisualDesigner
{
    /// <summary>
    /// Implements the thumb used for dragging multiple items together.
    /// It is a specialized form of <see cref="ThumbBase"/>.
    /// </summary>
    public class DragThumb : ThumbBase
    {
        private const string DragThumbStyleKeyName = "DragThumbStyleKey";

        private static readonly ResourceKey _dragThumbStyleKey;

        /// <summary>
        /// Static constructor to define the <see cref="System.Windows.FrameworkPropertyMetadata"/> to be used for this control.
        /// </summary>
        static DragThumb()
        {
            _dragThumbStyleKey = new ComponentResourceKey(typeof(DragThumb), DragThumbStyleKeyName);
            DefaultStyleKeyProperty.OverrideMetadata(typeof(DragThumb), new FrameworkPropertyMetadata(typeof(DragThumb)));
        }

        /// <summary>
        /// Initialises a new instance of <see cref="DragThumb"/>.
        /// </summary>
        public DragThumb()
        {
            DragDelta += DragThumb_DragDelta;
        }

        /// <summary>
        /// The style for this thumb used in the designer.
        /// </summary>
        public static ResourceKey DragThumbStyleKey => _dragThumbStyleKey;

        private void DragThumb_DragDelta(object sender, DragDeltaEventArgs e)
        {
            // Marked handled first so the drag is not processed further, even when the thumb is
            // not loaded.
            e.Handled = true;
            if (!IsLoaded) return;
            if (SelectedItems != null)
            {
                CalculateBounds(SelectedItems.OfType<DesignerItem>(), out double minLeft, out double minTop);
                var delta = new Point(e.HorizontalChange, e.VerticalChange);
                // The view scrolls using the unrotated delta, applied to the selection's top-left
                // corner.
                VisualDesigner.UpdateScrollPosition(new Point(minLeft + delta.X, minTop + delta.Y));
                if (RotateTransform != null)
                {
                    delta = RotateTransform.Transform(delta);
                }
                foreach (VisualDesignerItem item in SelectedItems)
                {
                    // Clamps the move so the leftmost and topmost items stop at 0. For example,
                    // with minLeft 10 and delta.X -25, the move is -10. The same snapped offset
                    // goes to every item, so the group keeps its layout.
                    var point = SnapHelper.SnapToGrid(Math.Max(-minLeft, delta.X), Math.Max(-minTop, delta.Y), SnapStrategy.Ordinary);
                    item.Move(point.X, point.Y);
                }
            }
        }

        /// <summary>
        /// Calculates the bounds for the given selection, which are the minimal left and top coordinates.
        /// </summary>
        /// <param name="selectedItems">The selection.</param>
        /// <param name="minLeft">Out-Parameter: The smallest Left value that was found in the selection.</param>
        /// <param name="minTop">Out-Parameter: The smallest Top value that was found in the selection.</param>
        public static void CalculateBounds(IEnumerable<DesignerItem> selectedItems, out double minLeft, out double minTop)
        {
            // With an empty selection both minimums stay at double.MaxValue, so the clamp in
            // DragThumb_DragDelta has no effect.
            minLeft = double.MaxValue;
            minTop = double.MaxValue;
            foreach (var item in selectedItems)
            {
                var left = item.Left;
                var top = item.Top;
                // A NaN coordinate sets the running minimum to 0, replacing any smaller value
                // found earlier.
                minLeft = double.IsNaN(left) ? 0 : Math.Min(left, minLeft);
                minTop = double.IsNaN(top) ? 0 : Math.Min(top, minTop);
            }
        }
    }
}
