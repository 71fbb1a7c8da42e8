/*
 * Defines the abstract base for designer connections. It holds the source and destination
 * connector info, route points and styling as dependency properties. Once the item has loaded, it
 * builds a PathSegmentTree from the points and turns that tree into the Geometry the template
 * draws. UpdatePathOnLoaded resolves the connectors, routes a line only when no points exist, and
 * subscribes to the tree's PointsChanged, so each later change flows through UpdateGeometry back
 * into PathPoints and PathGeometry. The mouse handlers hit-test the tree to pick a segment, drag
 * it under mouse capture while the left button is held, and redraw with corner markers while the
 * pointer is over the line.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;

namespace belvaro.VisualDesigner
{
    /// <summary>
    /// Represents a connection line between two ConnectionPoints.
    /// </summary>
    [TemplatePart(Name = "PART_ConnectionHitArea", Type = typeof(Path))]
    [TemplatePart(Name = "PART_ConnectionPath", Type = typeof(Path))]
    public abstract class ConnectionItem : VisualDesignerItem
    {
        #region private fields ...................................................

        /// <summary>
        /// Guards Dispose so that DisposeManagedResources runs at most once, however many times
        /// Dispose is called.
        /// </summary>
        private bool _disposed;

        /// <summary>
        /// Backing store for RoutePathFinder. It stays null until it is read or assigned, after
        /// which the getter keeps the value it fell back to.
        /// </summary>
        private IRoutePathFinder _routePathFinder;

        #endregion private fields ...................................................
        #region dependency properties ............................................

        /// <summary>
        /// Stored description of the start connector. UpdatePathOnLoaded resolves it to a live
        /// Connector and, when one is found, routes from that connector's own Info instead.
        /// </summary>
        public static readonly DependencyProperty SourceInfoProperty =
            DependencyProperty.Register("SourceInfo",
            typeof(IConnectorInfo),
            typeof(ConnectionItem), new PropertyMetadata(null));

        public static readonly DependencyProperty DestinationInfoProperty =
            DependencyProperty.Register("DestinationInfo",
            typeof(IConnectorInfo),
            typeof(ConnectionItem), new PropertyMetadata(null));

        /// <summary>
        /// Holds the tree built by UpdatePathOnLoaded. It binds two-way by default but is flagged
        /// NotDataBindable, so it cannot be used as a data binding target.
        /// </summary>
        internal static readonly DependencyProperty PathTreeProperty =
            DependencyProperty.Register("PathTree",
            typeof(PathSegmentTree),
            typeof(ConnectionItem), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault | FrameworkPropertyMetadataOptions.NotDataBindable));

        /// <summary>
        /// Route points of the line, used as input only when the tree is built. After that,
        /// UpdateGeometry overwrites them with the tree's points on every change, and AffectsRender
        /// makes each assignment re-render.
        /// </summary>
        public static readonly DependencyProperty PathPointsProperty =
            DependencyProperty.Register("PathPoints",
            typeof(List<Point>),
            typeof(ConnectionItem), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                OnPathPointsChanged)
            );

        public static readonly DependencyProperty LabelProperty =
            DependencyProperty.Register("Label",
            typeof(string),
            typeof(ConnectionItem), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public static readonly DependencyProperty BrushProperty =
            DependencyProperty.Register("Brush",
            typeof(Brush),
            typeof(ConnectionItem), new PropertyMetadata(null));

        public static readonly DependencyProperty ThicknessProperty =
            DependencyProperty.Register("Thickness",
            typeof(double),
            typeof(ConnectionItem), new PropertyMetadata((double)0));

        public static readonly DependencyProperty SelectedBrushProperty =
            DependencyProperty.Register("SelectedBrush",
            typeof(Brush),
            typeof(ConnectionItem), new PropertyMetadata(null));

        /// <summary>
        /// Offset added to the source connector position when a fresh route is computed; it is also
        /// copied into the PolyLineSegmentTree.
        /// </summary>
        public static readonly DependencyProperty StartOffsetProperty =
            DependencyProperty.Register("StartOffset",
            typeof(Point),
            typeof(ConnectionItem), new PropertyMetadata(new Point()));

        public static readonly DependencyProperty EndOffsetProperty =
            DependencyProperty.Register("EndOffset",
            typeof(Point),
            typeof(ConnectionItem), new PropertyMetadata(new Point()));

        public static readonly DependencyProperty ConnectorDecoratorTemplateProperty =
            DependencyProperty.RegisterAttached("ConnectorDecoratorTemplate",
            typeof(ControlTemplate),
            typeof(ConnectionItem));

        /// <summary>
        /// When false, mouse down and mouse move skip hit-testing, capture, dragging and the corner
        /// redraw.
        /// </summary>
        public static readonly DependencyProperty AllowDragGeometryProperty =
           DependencyProperty.Register("AllowDragGeometry",
           typeof(bool),
           typeof(ConnectionItem), new PropertyMetadata(true));

        /// <summary>
        /// Geometry drawn for the line, rebuilt by UpdateGeometry: the flattened path, junction
        /// dots, and corner squares while the pointer hovers.
        /// </summary>
        public static readonly DependencyProperty PathGeometryProperty =
           DependencyProperty.Register("PathGeometry",
           typeof(Geometry),
           typeof(ConnectionItem), new PropertyMetadata(null));

        public static readonly DependencyProperty LabelPositionProperty =
           DependencyProperty.Register("LabelPosition",
           typeof(Point),
           typeof(ConnectionItem), new PropertyMetadata(new Point()));

        /// <summary>
        /// UpdatePathOnLoaded sets this to a 3-on, 3-off dash pattern when either connector cannot
        /// be resolved; a resolved pair leaves any existing value untouched.
        /// </summary>
        public static readonly DependencyProperty StrokeDashesProperty =
           DependencyProperty.Register("StrokeDashes",
           typeof(DoubleCollection),
           typeof(ConnectionItem), new PropertyMetadata(null));

        public static readonly DependencyProperty SourceSymbolProperty =
           DependencyProperty.Register("SourceSymbol",
           typeof(ArrowSymbol),
           typeof(ConnectionItem), new PropertyMetadata(ArrowSymbol.None));

        public static readonly DependencyProperty DestinationSymbolProperty =
           DependencyProperty.Register("DestinationSymbol",
           typeof(ArrowSymbol),
           typeof(ConnectionItem), new PropertyMetadata(ArrowSymbol.None));

        static ConnectionItem()
        {
            // Makes the default style lookup use ConnectionItem as its key.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ConnectionItem), new FrameworkPropertyMetadata(typeof(ConnectionItem)));
        }

        #endregion dependency properties

        #region properties .......................................................

        public IConnectorInfo SourceInfo
        {
            get { return (IConnectorInfo)GetValue(SourceInfoProperty); }
            set { SetValue(SourceInfoProperty, value); }
        }

        public IConnectorInfo DestinationInfo
        {
            get { return (IConnectorInfo)GetValue(DestinationInfoProperty); }
            set { SetValue(DestinationInfoProperty, value); }
        }

        /// <summary>
        /// The geometry of the connection line
        /// </summary>
        internal PathSegmentTree PathTree
        {
            get { return (PathSegmentTree)GetValue(PathTreeProperty); }
            set { SetValue(PathTreeProperty, value); }
        }

        private static void OnPathPointsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// List of connection route points.
        /// </summary>
        public List<Point> PathPoints
        {
            get { return (List<Point>)GetValue(PathPointsProperty); }
            set { SetValue(PathPointsProperty, value); }
        }

        public string Label
        {
            get { return (string)GetValue(LabelProperty); }
            set { SetValue(LabelProperty, value); }
        }

        public Brush Brush
        {
            get { return (Brush)GetValue(BrushProperty); }
            set { SetValue(BrushProperty, value); }
        }

        public double Thickness
        {
            get { return (double)GetValue(ThicknessProperty); }
            set { SetValue(ThicknessProperty, value); }
        }

        public Brush SelectedBrush
        {
            get { return (Brush)GetValue(SelectedBrushProperty); }
            set { SetValue(SelectedBrushProperty, value); }
        }

        public Point StartOffset
        {
            get { return (Point)GetValue(StartOffsetProperty); }
            set { SetValue(StartOffsetProperty, value); }
        }
        public Point EndOffset
        {
            get { return (Point)GetValue(EndOffsetProperty); }
            set { SetValue(EndOffsetProperty, value); }
        }

        public static ControlTemplate GetConnectorDecoratorTemplate(UIElement element) { return (ControlTemplate)element.GetValue(ConnectorDecoratorTemplateProperty); }
        public static void SetConnectorDecoratorTemplate(UIElement element, ControlTemplate value) { element.SetValue(ConnectorDecoratorTemplateProperty, value); }

        public bool AllowDragGeometry
        {
            get { return (bool)GetValue(AllowDragGeometryProperty); }
            set { SetValue(AllowDragGeometryProperty, value); }
        }

        public Geometry PathGeometry
        {
            get { return (Geometry)GetValue(PathGeometryProperty); }
            set { SetValue(PathGeometryProperty, value); }
        }

        public Point LabelPosition
        {
            get { return (Point)GetValue(LabelPositionProperty); }
            set { SetValue(LabelPositionProperty, value); }
        }

        public DoubleCollection StrokeDashes
        {
            get { return (DoubleCollection)GetValue(StrokeDashesProperty); }
            set { SetValue(StrokeDashesProperty, value); }
        }

        public ArrowSymbol SourceSymbol
        {
            get { return (ArrowSymbol)GetValue(SourceSymbolProperty); }
            set { SetValue(SourceSymbolProperty, value); }
        }

        public ArrowSymbol DestinationSymbol
        {
            get { return (ArrowSymbol)GetValue(DestinationSymbolProperty); }
            set { SetValue(DestinationSymbolProperty, value); }
        }

        /// <summary>
        /// On a read while unset, falls back to VisualDesigner.RoutePathFinder and caches that
        /// value. Later changes to the designer value are not picked up unless null is assigned,
        /// which makes the next read fall back again.
        /// </summary>
        public virtual IRoutePathFinder RoutePathFinder
        {
            get
            {
                return _routePathFinder ?? (_routePathFinder = VisualDesigner.RoutePathFinder);
            }
            set
            {
                _routePathFinder = value;
            }
        }

        [Obsolete]
        internal override SelectionPolicy SelectionPolicy => SelectionPolicy.Inflate;

        internal override CanvasArrangement CanvasArrangement => CanvasArrangement.Relative;

        protected override VisualDesignerItemKind Kind => VisualDesignerItemKind.Connection;

        /// <summary>
        /// The branch found by the latest hit test in the mouse handlers. ConnectionTree reads it
        /// to decide what to delete, and clears it after removing a branch.
        /// </summary>
        protected internal PathSegmentTree HitPathTree
        {
            get { return _hitPathTree; }
            set { _hitPathTree = value; }
        }

        #endregion properties
        #region construction/destruction .........................................

        /// <summary>
        /// Tracks pointer movement during a drag. Init on mouse down records the press point, and
        /// CalcDelta on each move yields the Offset that is passed to DragSegment.
        /// </summary>
        private readonly DeltaCalculator _delta = new DeltaCalculator(0, 0);

        protected ConnectionItem()
        {
        }

        [Obsolete]
        protected ConnectionItem(IConnectorInfo sourceInfo, IConnectorInfo destinationInfo) : this()
        {
            SourceInfo = sourceInfo;
            DestinationInfo = destinationInfo;
        }
        #endregion construction/destruction
        #region public methods ....................................................

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
        }
        #endregion public methods

        #region protected methods .................................................
        protected override void OnItemLoaded()
        {
            // The path is built only when IsLoaded is true, so a call before loading leaves
            // PathTree null.
            if (IsLoaded)
            {
                UpdatePathOnLoaded();
            }
        }

        protected override void OnSelected(RoutedEventArgs e)
        {
            base.OnSelected(e);

            // hit test to the line area (hit test to Background is impossible when the Background is transparent)
            ZIndex = int.MaxValue;
        }

        protected override void OnUnselected(RoutedEventArgs e)
        {
            base.OnUnselected(e);

            // hit test to the line area (hit test to Background is impossible when the Background is transparent)
            ZIndex = 0;
        }

        /// <summary>
        /// Selects the line by rubber band only when its whole rendered extent, mapped into
        /// DesignerCanvas coordinates, lies inside the band and GroupID is empty. For example,
        /// bounds (10,10)-(50,40) lie inside a band (0,0)-(100,100) and the line is selected; with
        /// a band (20,0)-(100,100) it is not, because partial overlap does not count.
        /// </summary>
        protected override bool DoSelect(Rect rubberBand)
        {
            Rect descendantBounds = VisualTreeHelper.GetDescendantBounds(this);
            Rect bounds = TransformToAncestor(DesignerCanvas).TransformBounds(descendantBounds);
            if (rubberBand.Contains(bounds) && string.IsNullOrEmpty(GroupID))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Moves the tree only when every connector it attaches to sits on a selected item;
        /// otherwise the call leaves the line unchanged.
        /// </summary>
        public override void Move(double x, double y)
        {
            if (IsAllPathTreeItemsSelected())
            {
                PathTree.Move(x, y);
                UpdateGeometry();
            }
        }
        #endregion protected methods

        #region private methods ...................................................

        /// <summary>
        /// Walks each branch of the tree. An end with a null Source or Destination counts as
        /// selected, so a tree with no attached ends returns true. PathTree must already be built,
        /// because enumerating a null tree throws.
        /// </summary>
        internal bool IsAllPathTreeItemsSelected()
        {
            foreach (PathSegmentTree branch in PathTree)
            {
                if (branch.Source != null && !branch.Source.ParentDesignerItem.IsSelected)
                {
                    return false;
                }
                if (branch.Destination != null && !branch.Destination.ParentDesignerItem.IsSelected)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Throws on null info; otherwise delegates to the designer's lookup. UpdatePathOnLoaded
        /// treats a null result as an unresolved connector.
        /// </summary>
        protected virtual Connector GetConnectorByInfo(IConnectorInfo connectorInfo)
        {
            if (connectorInfo == null)
            {
                throw new ArgumentNullException(nameof(connectorInfo));
            }

            return VisualDesigner.GetConnector(connectorInfo);
        }

        /// <summary>
        /// Rebuilds PathTree from the current info and points. It resolves both connectors, routes
        /// a line only when PathPoints is null, wraps the points in a PolyLineSegmentTree tied to
        /// the live connectors, moves the PointsChanged subscription to the new tree and, if asked,
        /// redraws. Existing PathPoints are kept as they are, so a stored route is reused rather
        /// than re-routed.
        /// </summary>
        protected virtual void UpdatePathOnLoaded(bool updateGeometry = true)
        {
            IConnectorInfo source = SourceInfo;
            IConnectorInfo destination = DestinationInfo;

            Connector src = null;
            Connector dest = null;
            if (source != null)
            {
                src = GetConnectorByInfo(source);
                if (src != null)
                {
                    source = src.Info;
                }
            }
            if (destination != null)
            {
                dest = GetConnectorByInfo(destination);
                if (dest != null)
                {
                    destination = dest.Info;
                }
            }

            // A line with either end unresolved is drawn dashed.
            if (src == null || dest == null)
            {
                StrokeDashes = new DoubleCollection { 3.0, 3.0 };
            }

            if (PathPoints == null)
            {
                // Routing is decided by the info values, not by the resolved connectors, so an end
                // that has stored info but no live connector still gets a routed, dashed line.
                if (source != null && destination != null)
                {
                    IRoutePoint sourcePoint = RoutePoint.Offset(source, StartOffset);
                    IRoutePoint desinationPoint = RoutePoint.Offset(destination, EndOffset);

                    List<Point> pathPoints = RoutePathFinder.GetConnectionLine(sourcePoint, desinationPoint);
                    // The route from the finder is snapped to the grid and copied into a new list.
                    PathPoints = new List<Point>(SnapHelper.SnapToGrid(pathPoints, SnapStrategy.Ordinary));
                }
                else
                {
                    // With either info missing, a fixed diagonal from (20,20) to (100,100) is
                    // used, so the tree always has two points to build from.
                    PathPoints = new List<Point> { new Point(20, 20), new Point(100, 100) };
                }
            }

            PolyLineSegmentTree tree = new PolyLineSegmentTree(this, PathPoints)
            {
                Source = src,
                Destination = dest,
                StartOffset = StartOffset,
                EndOffset = EndOffset,
            };

            // Unhooks the old tree before replacing it, so a discarded tree cannot keep calling
            // UpdateGeometry on this item.
            if (PathTree != null)
                PathTree.PointsChanged -= OnSegmentTreePointsChanged;
            PathTree = tree;
            if (PathTree != null)
                PathTree.PointsChanged += OnSegmentTreePointsChanged;

            // 図形更新
            if (updateGeometry)
            {
                UpdateGeometry();
            }
        }

        /// <summary>
        /// Copies the tree's points back into PathPoints as a new list each time, so the reference
        /// always changes, then rebuilds PathGeometry. showCorners adds corner squares for
        /// HitPathTree. PathTree must be set before this is called.
        /// </summary>
        protected void UpdateGeometry(bool showCorners = false)
        {
            PathPoints = PathTree.PathPoints.ToList();

            Geometry pathGeometry = CreateConnectionGeometry(PathTree, showCorners, HitPathTree);
            PathGeometry = pathGeometry;
        }

        private void OnConnectorPositionChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("Position"))
            {
            }
        }

        /// <summary>
        /// Redraws without corner markers whenever a subscribed tree or branch reports changed
        /// points.
        /// </summary>
        protected virtual void OnSegmentTreePointsChanged(object sender, SegmentPointsChangedEventArgs e)
        {
            UpdateGeometry();
        }

        /// <summary>
        /// Builds a GeometryGroup from three parts: the whole tree flattened into one PathGeometry;
        /// a dot of radius 2 at the end point of each enumerated segment tree that has branches;
        /// and, when showCorners is set and a hit tree is given, a 6x6 square centred on each of
        /// that tree's points. A null root yields an empty group.
        /// </summary>
        protected virtual Geometry CreateConnectionGeometry(PathSegmentTree root, bool showCorners, PathSegmentTree hitPathTree=null)
        {
            GeometryGroup geometryGroup = new GeometryGroup();
            if (root != null)
            {
                PathGeometry pathGeometry = GeometryHelper.FlattenSegments(root);
                geometryGroup.Children.Add(pathGeometry);

                // show branch endpoint circle
                foreach (var seg in root)
                {
                    if (seg.Branches.Any())
                    {
                        EllipseGeometry ellipseGeometry = new EllipseGeometry
                        {
                            Center = seg.EndPoint,
                            RadiusX = 2,
                            RadiusY = 2,
                        };
                        geometryGroup.Children.Add(ellipseGeometry);
                    }
                }

                // Show Corners
                if (showCorners && hitPathTree != null)
                {
                    foreach (var seg in hitPathTree)
                    {
                        foreach (var pt in seg.PathPoints)
                        {
                            RectangleGeometry rect = new RectangleGeometry
                            {
                                Rect = new Rect(pt.X - 3, pt.Y - 3, 6, 6),
                            };
                            geometryGroup.Children.Add(rect);
                        }
                    }
                }
            }
            return geometryGroup;
        }

        /// <summary>
        /// Builds a group from a flat point list: an ellipse of radius 2 at each point, then a path
        /// through all the points. The input is enumerated once into a list so both helpers see the
        /// same points.
        /// </summary>
        private static Geometry CreateConnectionGeometry(IEnumerable<Point> points)
        {
            List<Point> pointsList = points.ToList();

            var pieGeometries = GeometryHelper.CreateEllipses(pointsList, 2.0, 2.0);
            var pathGeometry = GeometryHelper.CreatePath(pointsList);

            GeometryGroup geometryGroup = new GeometryGroup();
            GeometryHelper.AddRange(geometryGroup, pieGeometries);
            GeometryHelper.Add(geometryGroup, pathGeometry);

            return geometryGroup;
        }

        #endregion private methods

        /// <summary>
        /// The base allows adding and removing segments only when the designer's AutoJunction flag
        /// is on; ConnectionTree overrides both checks to always allow them.
        /// </summary>
        public virtual bool CanAddSegment()
        {
            return VisualDesigner.AutoJunction;
        }

        /// <summary>
        /// The base makes no change; ConnectionTree attaches a branch here.
        /// </summary>
        public virtual void AddSegment(Point hitPoint, IEnumerable<Point> pathPoints, Connector src, Connector dest)
        {
        }

        public virtual bool CanRemoveSegment()
        {
            return VisualDesigner.AutoJunction;
        }

        /// <summary>
        /// The base always offers the whole item to the callback for deletion and ignores the
        /// predicate's result. A null callback does nothing.
        /// </summary>
        public virtual void RemoveSegment(Predicate<ConnectionItem> completelyDeleteAction)
        {
            completelyDeleteAction?.Invoke(this);
        }

        #region IDisposable members ..............................................

        /// <summary>
        /// Managed cleanup runs only on the first call, while base.Dispose still runs on every
        /// call.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    DisposeManagedResources();
                }
                _disposed = true;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Unsubscribes the tree and each enumerated branch from OnSegmentTreePointsChanged,
        /// matching the subscriptions made in UpdatePathOnLoaded and ConnectionTree.AddSegment, and
        /// then disposes the tree.
        /// </summary>
        private void DisposeManagedResources()
        {
            if (PathTree != null)
            {
                PathTree.PointsChanged -= OnSegmentTreePointsChanged;
                foreach (var branch in PathTree)
                {
                    branch.PointsChanged -= OnSegmentTreePointsChanged;
                }

                PathTree.Dispose();
            }
        }
        #endregion IDisposable members

        /// <summary>
        /// On hover, records the segment under the pointer into the hit fields, then redraws with
        /// corner squares for the hit branch.
        /// </summary>
        protected override void OnMouseEnter(MouseEventArgs e)
        {
            base.OnMouseEnter(e);

            Point position = e.GetPosition(this);
            PathSegmentTreeHelper.HitTest(PathTree, position, out _hitPathTree, out _hitSegNo, out _hitSeg);
            UpdateGeometry(true);
        }

        /// <summary>
        /// Leaving ends any drag state and releases capture, then redraws without corner markers.
        /// </summary>
        protected override void OnMouseLeave(MouseEventArgs e)
        {
            base.OnMouseLeave(e);
            ResetState();
            UpdateGeometry(false);
        }

        private Point _startPos;
        /// <summary>
        /// True from a left-button press until the next mouse up or mouse leave; it switches
        /// OnMouseMove from hit-testing to dragging.
        /// </summary>
        private bool _isMouseDown;
        /// <summary>
        /// Latest hit-test results, shared by hovering, dragging and, through HitPathTree, segment
        /// deletion.
        /// </summary>
        private PathSegmentTree _hitPathTree;
        [Obsolete]
        private int _hitSegNo;
        private Segment _hitSeg;

        /// <summary>
        /// Starts a drag only when AllowDragGeometry is true and the left button is pressed. It
        /// captures the mouse so moves outside the thin line keep arriving, and seeds the delta
        /// tracker with the press point. The segment dragged is the one found by the last hover hit
        /// test, because no tree hit test happens here.
        /// </summary>
        protected override void OnMouseDown(MouseButtonEventArgs e)
        {
            base.OnMouseDown(e);

            if (AllowDragGeometry)
            {
                // Left Button
                if (e.LeftButton == MouseButtonState.Pressed)
                {
                    _startPos = e.GetPosition(this);
                    HitTestResult hitResult = VisualTreeHelper.HitTest(this, _startPos);

                    if (!IsMouseCaptured)
                    {
                        CaptureMouse();
                    }
                    _isMouseDown = true;
                    _delta.Init(_startPos);
                }
            }
        }

        /// <summary>
        /// With no button held, hit-tests the tree and sets a resize cursor for the segment under
        /// the pointer. While dragging, moves the previously hit segment by the tracked offset. In
        /// both cases the geometry is redrawn with corners.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            if (AllowDragGeometry)
            {
                Point position = e.GetPosition(this);
                if (!_isMouseDown)
                {
                    if (PathSegmentTreeHelper.HitTest(PathTree, position, out _hitPathTree, out _hitSegNo, out _hitSeg))
                    {
                        // On a miss, the current cursor is left as it was.
                        SetAlternateCursor(_hitSeg);
                    }
                }
                else
                {
                    _delta.CalcDelta(position);

                    // A null hit tree skips the drag, so pressing outside any recorded segment
                    // moves nothing.
                    _hitPathTree?.DragSegment(_hitSeg, _delta.Offset);
                }

                UpdateGeometry(true);
            }
        }

        protected override void OnMouseUp(MouseButtonEventArgs e)
        {
            base.OnMouseUp(e);
            ResetState();
        }

        private void ResetState()
        {
            _isMouseDown = false;
            if (IsMouseCaptured)
            {
                ReleaseMouseCapture();
            }
        }

        /// <summary>
        /// Picks a cursor for moving across the segment. A horizontal segment moves up or down
        /// (SizeNS) and a vertical one left or right (SizeWE); a null segment or any other
        /// orientation gets SizeAll.
        /// </summary>
        private void SetAlternateCursor(Segment hitSeg)
        {
            Cursor cursor = Cursors.None;
            OrthogonalOrientation orientation = OrthogonalOrientation.None;
            if (hitSeg != null)
            {
                orientation = hitSeg.Orientation;
            }
            switch (orientation)
            {
                case OrthogonalOrientation.Horizontal:
                    cursor = Cursors.SizeNS;
                    break;
                case OrthogonalOrientation.Vertical:
                    cursor = Cursors.SizeWE;
                    break;
                default:
                    cursor = Cursors.SizeAll;
                    break;
            }

            Cursor = cursor;
        }

        [Obsolete]
        private void SetAlternateCursor(PathSegmentTree seg, int index)
        {
            Cursor cursor = Cursors.None;
            OrthogonalOrientation orientation = OrthogonalOrientation.None;
            List<Point> points = seg.PathPoints.ToList();
            if (_hitSegNo >= 0 && _hitSegNo < points.Count)
            {
                Point pt1 = points[index];
                Point pt2 = points[index + 1];
                orientation = MathHelper.GetOrientation(pt1 - pt2, 0.1);
            }
            switch (orientation)
            {
                case OrthogonalOrientation.Horizontal:
                    cursor = Cursors.SizeNS;
                    break;
                case OrthogonalOrientation.Vertical:
                    cursor = Cursors.SizeWE;
                    break;
                default:
                    cursor = Cursors.SizeAll;
                    break;
            }

            Cursor = cursor;
        }

    }
}
