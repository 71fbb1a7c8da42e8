/*
 * Sealed VisualDesigner variant that only supplies its own default style key; its template is
 * expected to provide a content border, a scroll viewer and an items presenter under the declared
 * part names.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace belvaro.VisualDesigner
{
    /// <summary>
    /// Редактор. 
    /// </summary>
    [TemplatePart(Name = "PART_ContentBorder", Type = typeof(Border))]
    [TemplatePart(Name = "PART_ScrollViewer", Type = typeof(ScrollViewer))]
    [TemplatePart(Name = "PART_ItemsPresenter", Type = typeof(ItemsPresenter))]
    public sealed class DiagramEditor : VisualDesigner
    {

        #region Constructors


        /// <summary>
        /// Without this override the editor would resolve the base VisualDesigner style.
        /// </summary>
        static DiagramEditor()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(DiagramEditor), new FrameworkPropertyMetadata(typeof(DiagramEditor)));
        }

        /// <summary>
        /// Создает новый экземпляр класса <see cref="DiagramEditor"/>.
        /// </summary>
        public DiagramEditor()
        {
        }

        #endregion Constructors
    }
}
