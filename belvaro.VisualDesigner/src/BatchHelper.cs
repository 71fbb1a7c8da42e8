/*
 * Flags a designer and a set of its items as in coaction for the span of a batch; when no set is
 * passed, the designer's current selection is used.
 */
using System.Collections.Generic;

namespace belvaro.VisualDesigner
{
    /// <summary>
    /// Provides a couple of helper functions to batch several actions together.
    /// </summary>
    internal static class BatchHelper
    {
        public static void StartBatch(VisualDesigner vd, IEnumerable<VisualDesignerItem> selected = null)
        {
            var updated = selected ?? vd.SelectedObjects;
            vd.IsInCoaction = true;
            foreach (var item in updated)
            {
                item.IsInCoaction = true;
            }
        }

        /// <summary>
        /// Pass the same set given to StartBatch, since a selection that changed in between leaves
        /// some items still flagged.
        /// </summary>
        public static void StopBatch(VisualDesigner vd, IEnumerable<VisualDesignerItem> selected = null)
        {
            var updated = selected ?? vd.SelectedObjects;
            foreach (var item in updated)
            {
                item.IsInCoaction = false;
            }
            // The designer flag is cleared last, the reverse of StartBatch's order.
            vd.IsInCoaction = false;
        }
    }
}
