/*
 * Holds a connection path as a start point followed by further points in a SegmentCollection, and
 * lets that path split into child branches. Points and EndPoint are read from Segments. AddBranch
 * cuts the point list at a hit point and hands the tail, the destination and the existing branches
 * to a new child. RemoveBranch folds the remaining child back in when CanBeMerged holds. When
 * either connector moves, UpdatePathPoints asks the owner's route finder for a fresh line and
 * replaces Segments with a grid-snapped copy.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;

namespace belvaro.VisualDesigner
{
    [Serializable]
    public class PolyLineSegmentTree : PathSegmentTree
    {
        private PathPointCollection _points;

        #region Constructor(s)

        /// <summary>
        /// The first point becomes the start and the rest follow it. An empty list gives
        /// default(Point), that is (0,0), as the start and no further points. A null list throws
        /// inside FirstOrDefault before the other constructor's null check is reached.
        /// </summary>
        public PolyLineSegmentTree(ConnectionItem visualOwner, IList<Point> points)
            : this(visualOwner, points.FirstOrDefault(), points.Skip(1))
        {
        }

        public PolyLineSegmentTree(ConnectionItem visualOwner, Point startPoint, IEnumerable<Point> points) : base(visualOwner)
        {
            if (points == null)
                throw new ArgumentNullException(nameof(points));

            Segments = new SegmentCollection(startPoint, points);
        }

        #endregion

        #region Public properties

        public PathPointCollection Points
        {
            get
            {
                // Builds a new collection on every read and leaves out the start point, so segment
                // points S, A, B yield A, B.
                _points = new PathPointCollection(Segments.Points.Skip(1));
                return _points;
            }
        }

        public override Point EndPoint
        {
            get
            {
                // With no points beyond the start, the path ends where it starts.
                if (Points != null && Points.Count > 0)
                {
                    return Points.Last();
                }
                return StartPoint;
            }
        }

        #endregion

        #region Hooks override, eg. If source or destination point changed

        protected override void OnSourcePositionChanged(object sender, ConnectorPositionChangedEventArgs eventArgs)
        {
            base.OnSourcePositionChanged(sender, eventArgs);
            // Reroutes only after the base class has handled the moved connector.
            UpdatePathPoints();
        }

        protected override void OnDestinationPositionChanged(object sender, ConnectorPositionChangedEventArgs eventArgs)
        {
            base.OnDestinationPositionChanged(sender, eventArgs);
            UpdatePathPoints();
        }

        #endregion

        #region Branch modification methods (add/remove)

        /// <summary>
        /// Example: with Points P1..P4 and index 2, this tree keeps S, P1, P2, hit. The new branch
        /// runs from hit through P3 and P4, takes over the destination and all old branches, and is
        /// returned.
        /// </summary>
        public override PathSegmentTree AddBranch(Point hitPoint, PathSegmentTree item, int index, PropertyChangedEventHandler e = null)
        {
            var oldStartPoint = StartPoint;

            //Maintain all points
            var newSegmentStartToThreshold = new List<Point>(Points.Take(index));
            newSegmentStartToThreshold.Add(hitPoint);

            //Get end points
            var thisBranchPoints = new PathPointCollection(Points.Skip(index));
            // The new branch begins at the hit point rather than at a connector, so it gets no
            // source but inherits this tree's destination.
            PolyLineSegmentTree newBranch = new PolyLineSegmentTree(VisualOwner, hitPoint, thisBranchPoints)
            {
                Source = null,
                Destination = Destination
            };

            //Add furthures
            foreach (var segment in Branches)
            {
                newBranch.Branches.Add(segment);
            }

            //Link to parent
            Segments = new SegmentCollection(oldStartPoint, newSegmentStartToThreshold);
            // Cleared first so the old branches survive only under newBranch, leaving exactly item
            // and newBranch here.
            Branches.Clear();
            Branches.Add(item);
            Branches.Add(newBranch);

            //Manage destination-connector
            Destination = null;

            return newBranch;
        }

        /// <summary>
        /// Returns true only when a merge happened; the removal itself takes place either way.
        /// </summary>
        public override bool RemoveBranch(PathSegmentTree item)
        {
            Branches.Remove(item);
            if (CanBeMerged)
            {
                // Get surviving tree's points and add them as segments
                PathSegmentTree survivingTree = Branches[0];
                // The child's first point is skipped because it is the junction this tree already
                // ends at.
                foreach (var point in survivingTree.PathPoints.Skip(1))
                {
                    Segments.Add(new Segment(point));
                }

                // Modify parents end-points
                Destination = survivingTree.Destination;
                // Cleared so the connector is held only by this tree after the merge.
                survivingTree.Destination = null;

                // Remove single child, which is now also in segment PathPoints collection
                Branches.Clear();

                return true;
            }

            return false;
        }

        #endregion

        #region Special overrides

        public override void DragSegment(Segment segment, System.Windows.Point delta)
        {
            var index = segment.IndexInParentCollection;
            var count = Segments.Count;

            // Only inner segments can be dragged, so the first and last stay attached to the
            // endpoints; with a count of 5, indexes 1 to 3 move.
            if (index <= 0 || index >= count - 1) return;

            // Horizontal segments shift only vertically and vertical ones only horizontally, which
            // keeps them axis-aligned; any other segment takes the full delta.
            switch (segment.Orientation)
            {
                case OrthogonalOrientation.Horizontal:
                    segment.Move(new Vector(0, delta.Y));
                    break;

                case OrthogonalOrientation.Vertical:
                    segment.Move(new Vector(delta.X, 0));
                    break;

                default:
                    segment.Move(new Vector(delta.X, delta.Y));
                    break;
            }
        }

        public override OrthogonalOrientation GetOrientation(int index)
        {
            var pathPoints = PathPoints.ToArray();
            var orientation = OrthogonalOrientation.None;

            // Segment i runs from point i to point i+1, so valid indexes are 0 to Length-2, and
            // any other index yields None.
            if (index >= 0 && index < pathPoints.Length - 1)
            {
                var segmentStart = pathPoints[index];
                var segmentEnd = pathPoints[index + 1];
                orientation = MathHelper.GetOrientation(segmentStart, segmentEnd, 0.1);
            }

            return orientation;
        }

        #endregion

        #region Router and path point modification methods used to modify "PathPoints"
        private IEnumerable<Point> UpdatePathPoints()
        {
            List<Point> routedPath = null;
            // When the owner is in coaction and every tree item is selected, no routing happens,
            // routedPath stays null, and the segments are left unchanged.
            if (!VisualOwner.IsInCoaction || !VisualOwner.IsAllPathTreeItemsSelected())
            {
                if (Source != null && Destination != null)
                {
                    IRoutePoint sourceRouteHelper = RoutePoint.Offset(Source.Info, StartOffset);
                    IRoutePoint destinationRouteHelper = RoutePoint.Offset(Destination.Info, EndOffset);
                    routedPath = VisualOwner.RoutePathFinder.GetConnectionLine(sourceRouteHelper, destinationRouteHelper);
                }
                else if (Source != null)
                {
                    IRoutePoint sourceRouteHelper = RoutePoint.Offset(Source.Info, StartOffset);
                    Point endPoint = EndPoint;
                    // With only a source, the route goes from the offset source connector to the
                    // current end point, using Top as the orientation at the free end.
                    routedPath = VisualOwner.RoutePathFinder.GetConnectionLine(sourceRouteHelper, endPoint, ConnectorOrientation.Top);
                }
                else if (Destination != null)
                {
                    Point actualStartPoint = ActualStartPoint;

                    IRoutePoint destinationRouteHelper = RoutePoint.Offset(Destination.Info, EndOffset);
                    // With only a destination, the exit orientation comes from the direction of
                    // the first segment; an empty Points list gives (0,0) here.
                    Point oddPoint = Points.FirstOrDefault();

                    OrthogonalOrientation orthogonalOrientation = MathHelper.GetOrientation(actualStartPoint, oddPoint, 0.1);
                    ConnectorOrientation exitOrientation = OrientationConverter(orthogonalOrientation);
                    routedPath = VisualOwner.RoutePathFinder.GetConnectionLine(destinationRouteHelper, actualStartPoint, exitOrientation);
                    // The route is found from the destination back to the start and is then
                    // reversed, so it runs from start to destination.
                    routedPath.Reverse();
                }
            }

            // Is routed path available & are there points
            if (routedPath != null && routedPath.Count > 1)
            {
                // The points are snapped to the grid before they are stored, while OnPointsChanged
                // receives the unsnapped list.
                Segments = new SegmentCollection(SnapHelper.SnapToGrid(routedPath, SnapStrategy.Ordinary).ToList());
                OnPointsChanged(routedPath);
            }
            return routedPath;
        }

        /// <summary>
        /// Horizontal maps to Left, Vertical maps to Top, and everything else maps to None.
        /// </summary>
        private static ConnectorOrientation OrientationConverter(OrthogonalOrientation orthogonalOrientation)
        {
            if (orthogonalOrientation == OrthogonalOrientation.Horizontal)
                return ConnectorOrientation.Left;
            if (orthogonalOrientation == OrthogonalOrientation.Vertical)
                return ConnectorOrientation.Top;

            return ConnectorOrientation.None;
        }
        #endregion

    }
}
