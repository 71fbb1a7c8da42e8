/*
 * A concrete connection that keeps the base behaviour: it registers its own default style key and
 * offers the same constructors, so adding and removing segments stays tied to the designer's
 * AutoJunction flag.
 */
using System.Windows;
using System.Windows.Shapes;

namespace belvaro.VisualDesigner
{
    /// <summary>
    /// Represents a connection line between two ConnectionPoints.
    /// </summary>
    [TemplatePart(Name = "PART_ConnectionHitArea", Type = typeof(Path))]
    [TemplatePart(Name = "PART_ConnectionPath", Type = typeof(Path))]
    public class ConnectionLine : ConnectionItem
    {
        static ConnectionLine()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ConnectionLine), new FrameworkPropertyMetadata(typeof(ConnectionLine)));
        }
        public ConnectionLine()
        {
        }

        [System.Obsolete]
        public ConnectionLine(IConnectorInfo sourceInfo, IConnectorInfo destinationInfo)
        {
            SourceInfo = sourceInfo;
            DestinationInfo = destinationInfo;
        }
    }
}
