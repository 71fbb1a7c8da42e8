/*
 * A plain mutable route point, plus a helper that moves a point to its item position plus relative
 * offset plus a shift, along the axes its connect mode allows.
 */
using System.Windows;

namespace belvaro.VisualDesigner
{
    /// <summary>
    /// Route Point on a Connector
    /// </summary>
    class RoutePoint : IRoutePoint
    {
        public Rect DesignerItemBounds { get; set; }
        public Point DesignerItemPosition { get; set; }
        public Rect Bounds { get; set; }
        public Point RelPosition { get; set; }
        public Point Position { get; set; }
        public Point FluentPosition { get; set; }
        public ConnectMode Mode { get; set; }
        public ConnectorOrientation Orientation { get; set; }

        /// <summary>
        /// Changes rp in place and returns the same instance; a mode without a case below is
        /// returned unchanged.
        /// </summary>
        internal static IRoutePoint Offset(IRoutePoint rp, Point ofs)
        {
            switch (rp.Mode)
            {
                default:
                    return rp;
                // Only X is recomputed and Y is kept; for example, item X 100, relative X 10 and
                // shift X 5 give X 115.
                case ConnectMode.Horizontal:
                    rp.Position = new Point(rp.DesignerItemPosition.X + rp.RelPosition.X + ofs.X, rp.Position.Y);
                    return rp;
                // Mirrors the horizontal case: Y is recomputed and X is kept.
                case ConnectMode.Vertical:
                    rp.Position = new Point(rp.Position.X, rp.DesignerItemPosition.Y + rp.RelPosition.Y + ofs.Y);
                    return rp;
                // Both axes are recomputed from the item position, so any earlier Position is
                // fully replaced.
                case ConnectMode.Fluent:
                    rp.Position = new Point(rp.DesignerItemPosition.X + rp.RelPosition.X + ofs.X, rp.DesignerItemPosition.Y + rp.RelPosition.Y + ofs.Y);
                    return rp;
            }
        }
    }
}
