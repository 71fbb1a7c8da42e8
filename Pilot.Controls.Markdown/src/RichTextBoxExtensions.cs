/*
 * Attached Document property that lets a RichTextBox's content be set through binding, because the
 * change callback pushes each new FlowDocument into the box.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace Pilot.Controls.Markdown
{
    public class RichTextBoxExtensions
    {
        public static readonly DependencyProperty DocumentProperty =
            DependencyProperty.RegisterAttached("Document", typeof(FlowDocument),
                typeof(RichTextBoxExtensions), new PropertyMetadata(null, OnDocumentChanged));


        public static FlowDocument GetDocument(DependencyObject obj)
        {
            return (FlowDocument) obj.GetValue(DocumentProperty);
        }

        public static void SetDocument(DependencyObject obj, FlowDocument value)
        {
            obj.SetValue(DocumentProperty, value);
        }

        private static void OnDocumentChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // The cast throws if the property is attached to anything other than a RichTextBox. A
            // null value empties the blocks of the box's current document instead of replacing
            // that document.
            var view = (RichTextBox) d;
            if (e.NewValue != null)
                view.Document = (FlowDocument) e.NewValue;
            else
                view.Document.Blocks.Clear();
        }
    }
}
