/*
 * Presents a list of items as a rack, with each item placed in an HwRackboxItem container that is
 * given a reference to this control. The control's look comes from a style keyed by its own type,
 * and that style is expected to supply the border and items-presenter parts. Item height and width
 * are exposed as dependency properties that bind two-way by default. After every selection change,
 * the control also marks itself as selected through the Selector attached property.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace Pilot.Controls.Hardware
{
    [TemplatePart(Name = "PART_LeftBorder", Type = typeof(ContentControl))]
    [TemplatePart(Name = "PART_ItemsPresenter", Type = typeof(ItemsPresenter))]
    [TemplatePart(Name = "PART_RightBorder", Type = typeof(ContentControl))]
    [TemplatePart(Name = "PART_Border", Type = typeof(System.Windows.Shapes.Rectangle))]
    public class HwRackbox : ListBox
    {

        public static readonly DependencyProperty DefaultItemTemplateProperty
            = DependencyProperty.Register("DefaultItemTemplate", typeof(DataTemplate), typeof(HwRackbox), new PropertyMetadata(null));

        public static readonly DependencyProperty LeftBorderProperty
            = DependencyProperty.Register("LeftBorder", typeof(FrameworkElement), typeof(HwRackbox),
            new PropertyMetadata(null));

        /// <summary>
        /// With BindsTwoWayByDefault, a binding written without a Mode sends changes back to its
        /// source. The default of 0.0 applies until a value is set.
        /// </summary>
        public static readonly DependencyProperty ItemHeightProperty
            = DependencyProperty.Register("ItemHeight", typeof(double), typeof(HwRackbox),
            new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public static readonly DependencyProperty ItemWidthProperty
            = DependencyProperty.Register("ItemWidth", typeof(double), typeof(HwRackbox),
            new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));


        public DataTemplate DefaultItemTemplate
        {
            get => (DataTemplate)GetValue(DefaultItemTemplateProperty);
            set => SetValue(DefaultItemTemplateProperty, value);
        }

        public FrameworkElement LeftBorder
        {
            get => (FrameworkElement)GetValue(LeftBorderProperty);
            set => SetValue(LeftBorderProperty, value);
        }

        public double ItemHeight
        {
            get => (double)GetValue(ItemHeightProperty);
            set => SetValue(ItemHeightProperty, value);
        }

        public double ItemWidth
        {
            get => (double)GetValue(ItemWidthProperty);
            set => SetValue(ItemWidthProperty, value);
        }

        static HwRackbox()
        {
            // Without this override, the control would take ListBox's default style instead of one
            // keyed by HwRackbox.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(HwRackbox), new FrameworkPropertyMetadata(typeof(HwRackbox)));
        }

        public HwRackbox()
        {
        }

        protected override void OnPreviewMouseDown(MouseButtonEventArgs e)
        {
            base.OnPreviewMouseDown(e);
        }

        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);

            // Setting the attached IsSelected raises the Selected routed event, which an enclosing
            // Selector can react to. The check skips setting it again when it is already true.
            if (!Selector.GetIsSelected(this))
                Selector.SetIsSelected(this, true);
        }

        protected override DependencyObject GetContainerForItemOverride()
        {
            return new HwRackboxItem(this);
        }

        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            // Items that are already HwRackboxItem are shown as they are, and every other item is
            // wrapped through GetContainerForItemOverride.
            return item is HwRackboxItem;
        }

    }
}
