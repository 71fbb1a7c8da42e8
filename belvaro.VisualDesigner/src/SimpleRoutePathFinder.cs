/*
 * Builds a four-point elbow line between two route points by reading only their positions. The
 * overload that takes a bare point wraps it in a temporary route point and reuses the same
 * routing.
 */
using System.Collections.Generic;
using System.Windows;

namespace belvaro.VisualDesigner
{
    /// <summary>
    /// A proposed alternative to the StraightPathFinder. 
    /// </summary>
    public class SimpleRoutePathFinder : IRoutePathFinder
    {
        public List<Point> GetConnectionLine(IRoutePoint source, IRoutePoint sink)
        {
            List<Point> lst = new List<Point>();
            lst.Add(source.Position);

            Vector centerVector = Point.Subtract(sink.Position, source.Position);
            // Whenever the sink is not left of the source, both bends share the horizontal
            // midpoint, whatever the sign of Y, giving horizontal, vertical, horizontal; source
            // (0,0) and sink (100,40) give bends (50,0) and (50,40).
            if (centerVector.X >= 0 && centerVector.Y >= 0)
            {
                lst.Add(new Point(source.Position.X + centerVector.X / 2, source.Position.Y));
                lst.Add(new Point(sink.Position.X - centerVector.X / 2, sink.Position.Y));
            }
            else if (centerVector.X >= 0 && centerVector.Y < 0)
            {
                lst.Add(new Point(source.Position.X + centerVector.X / 2, source.Position.Y));
                lst.Add(new Point(sink.Position.X - centerVector.X / 2, sink.Position.Y));
            }
            else if (centerVector.X < 0 && centerVector.Y >= 0)
            {
                // A sink to the left turns at the vertical midpoint instead, giving vertical,
                // horizontal, vertical; source (100,0) and sink (0,40) give bends (100,20) and
                // (0,20).
                lst.Add(new Point(source.Position.X, source.Position.Y + centerVector.Y / 2));
                lst.Add(new Point(sink.Position.X, source.Position.Y + centerVector.Y / 2));
            }
            else
            {
                lst.Add(new Point(source.Position.X, source.Position.Y + centerVector.Y / 2));
                lst.Add(new Point(sink.Position.X, source.Position.Y + centerVector.Y / 2));
            }
            lst.Add(sink.Position);

            return lst;
        }

        public List<Point> GetConnectionLine(IRoutePoint source, Point sinkPoint, ConnectorOrientation sinkOrientation)
        {
            // Only Position of this temporary point is read by the routing above, so the given
            // orientation does not change the line.
            IRoutePoint sink = new RoutePoint()
            {
                Position = sinkPoint,
                Orientation = sinkOrientation
            };
            return GetConnectionLine(source, sink);
        }
    }
}
