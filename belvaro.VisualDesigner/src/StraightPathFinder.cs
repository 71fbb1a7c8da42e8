using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace belvaro.VisualDesigner
{
    /// <summary>
    /// The StraightPathFinder calculates a very simple Path between a source and a sink. 
    /// For the path of the arrow the PathFinder Points from source and sink are directly connected. 
    /// </summary>
    public class StraightPathFinder : IRoutePathFinder
    {
        double margin = 0;

        /// <summary>
        /// Always two points, source then sink, drawn as one straight segment; only the positions
        /// affect the result.
        /// </summary>
        public List<Point> GetConnectionLine(IRoutePoint source, IRoutePoint sink)
        {
            //get connection path
            List<Point> arPath = new List<Point>();
            arPath.Add(source.Position);
            arPath.Add(sink.Position);
            return arPath;
        }

        /// <summary>
        /// preferredOrientation does not change the result; this gives the same two-point path as
        /// the other overload.
        /// </summary>
        public List<Point> GetConnectionLine(IRoutePoint source, Point sinkPoint, ConnectorOrientation preferredOrientation)
        {
            //get connection path
            List<Point> arPath = new List<Point>();
            arPath.Add(source.Position);
            arPath.Add(sinkPoint);
            return arPath;
        }
    }
}
