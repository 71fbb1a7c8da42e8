/*
 * Attached TextDecoration property that a style can set on a container. Because it inherits, the
 * value reaches descendant TextBlock and TextBox elements and is copied into their own
 * TextDecorations.
 */
using System.Windows;
using System.Windows.Controls;

namespace belvaro.Behaviors
{
    public static class RowStyleHelper
    {
        /// <summary>
        /// Inherits lets a value set on a row flow down the visual tree. The callback then runs on
        /// every element whose inherited value changes, not just on the element where the value was
        /// set.
        /// </summary>
        public static readonly DependencyProperty TextDecorationProperty =
            DependencyProperty.RegisterAttached("TextDecoration", typeof (TextDecorationCollection),
                typeof (RowStyleHelper), new FrameworkPropertyMetadata((TextDecorationCollection) null,
                    FrameworkPropertyMetadataOptions.AffectsRender |
                    FrameworkPropertyMetadataOptions.Inherits, TextDecorationOnChanged));

        public static TextDecorationCollection GetTextDecoration(DependencyObject obj)
        {
            return (TextDecorationCollection) obj.GetValue(TextDecorationProperty);
        }

        public static void SetTextDecoration(DependencyObject obj, TextDecorationCollection value)
        {
            obj.SetValue(TextDecorationProperty, value);
        }

        /// <summary>
        /// Any element other than a TextBlock or TextBox only passes the value on and is not
        /// changed.
        /// </summary>
        private static void TextDecorationOnChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var block = d as TextBlock;
            if (block != null)
            {
                block.TextDecorations = e.NewValue as TextDecorationCollection;
            }
            var edit = d as TextBox;
            if (edit != null)
            {
                edit.TextDecorations = e.NewValue as TextDecorationCollection;
            }
        }
    }
}
