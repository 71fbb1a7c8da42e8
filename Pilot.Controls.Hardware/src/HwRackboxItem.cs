using System.Windows;
using System.Windows.Controls;

namespace Pilot.Controls.Hardware
{
    /// <summary>
    /// The container of one item (a slot) of a HwRackbox.
    /// </summary>
    public class HwRackboxItem : ListBoxItem
    {
        static HwRackboxItem()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(HwRackboxItem), new FrameworkPropertyMetadata(typeof(HwRackboxItem)));
        }

        public HwRackboxItem(HwRackbox rackbox)
        {
            Rackbox = rackbox;
        }

        /// <summary>
        /// The rackbox that created this container.
        /// </summary>
        public HwRackbox Rackbox { get; }
    }
}
