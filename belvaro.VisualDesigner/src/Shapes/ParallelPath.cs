/*
 * Draws several evenly spaced copies of a geometry, each shifted sideways from the original. A
 * change to Data or Tolerance rebuilds the source geometry by passing Data and Tolerance to the
 * helper's FlattenGeometry, and then rebuilds the copies. A change to Number, Gap or
 * StrokeThickness rebuilds only the copies, from the stored source. GenerateGeometry walks every
 * figure of the source once per copy and turns each vertex into an offset vertex through
 * GetParallelPoint, which uses the nested Line2D type to shift edge lines and intersect them. The
 * result is kept in _pathGeoDst and returned by DefiningGeometry once InvalidateMeasure has asked
 * layout to run again.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;

namespace belvaro.VisualDesigner.Shapes
{
    public class ParallelPath : Shape
    {
        /// <summary>
        /// Shares Path's Data property. A change runs the source rebuild, so both the source and
        /// the copies follow the new geometry.
        /// </summary>
        public static readonly DependencyProperty DataProperty =
               Path.DataProperty.AddOwner(typeof(ParallelPath),
                                          new FrameworkPropertyMetadata(null, SourcePropertyChanged));

        /// <summary>
        /// Passed to FlattenGeometry together with Data. It defaults to 0.25 and must be greater
        /// than zero, and a change rebuilds from the source step.
        /// </summary>
        public static readonly DependencyProperty ToleranceProperty =
              DependencyProperty.Register("Tolerance", typeof(double), typeof(ParallelPath),
                                            new FrameworkPropertyMetadata(0.25, new PropertyChangedCallback(SourcePropertyChanged)),
                                            ValidateTolerance);

        /// <summary>
        /// The number of copies drawn. It defaults to 2 and must be at least 1, and a change
        /// rebuilds only the copies.
        /// </summary>
        public static readonly DependencyProperty NumberProperty =
              DependencyProperty.Register("Number", typeof(int), typeof(ParallelPath),
                                            new FrameworkPropertyMetadata(2, new PropertyChangedCallback(DestinationPropertyChanged)),
                                            ValidateNumber);

        /// <summary>
        /// Space left between neighbouring copies on top of StrokeThickness. It defaults to 2.0 and
        /// must be greater than zero.
        /// </summary>
        public static readonly DependencyProperty GapProperty =
              DependencyProperty.Register("Gap", typeof(double), typeof(ParallelPath),
                                            new FrameworkPropertyMetadata(2.0, new PropertyChangedCallback(DestinationPropertyChanged)),
                                            ValidateGap);

        #region Fields

        /// <summary>
        /// Supplies the geometry, figure and segment objects used here, and takes back the old
        /// geometries through CacheAll.
        /// </summary>
        private readonly PathGeometryHelper _pathHelper = new PathGeometryHelper();

        /// <summary>
        /// Scratch list reused for every figure. GenerateGeometry has DumpFigureToList load it from
        /// the current source figure before reading it.
        /// </summary>
        private readonly List<Point> _points = new List<Point>();

        /// <summary>
        /// The result of flattening Data, and the input for every rebuild of the copies.
        /// </summary>
        private PathGeometry _pathGeoSrc;

        /// <summary>
        /// The copies that DefiningGeometry draws. It stays null until the first rebuild.
        /// </summary>
        private PathGeometry _pathGeoDst;

        #endregion

        #region Methods

        #region Callbacks

        /// <summary>
        /// Static callbacks forward to the instance methods, because the metadata takes a static
        /// delegate.
        /// </summary>
        private static void SourcePropertyChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            ((ParallelPath)obj).SourcePropertyChanged(args);
        }

        private static void DestinationPropertyChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            ((ParallelPath)obj).DestinationPropertyChanged(args);
        }

        private void SourcePropertyChanged(DependencyPropertyChangedEventArgs args)
        {
            // clean up old stuff
            _pathHelper.CacheAll(_pathGeoSrc);

            // populate new geometry
            _pathGeoSrc = _pathHelper.FlattenGeometry(Data, Tolerance);

            // The copies must follow, because GenerateGeometry reads the _pathGeoSrc that was just
            // replaced.
            DestinationPropertyChanged(args);
        }

        private void DestinationPropertyChanged(DependencyPropertyChangedEventArgs args)
        {
            // clean up old stuff
            _pathHelper.CacheAll(_pathGeoDst);

            // populate new geometry
            _pathGeoDst = GenerateGeometry(_pathGeoSrc);

            // Asks layout to measure the shape again, so the new _pathGeoDst is picked up through
            // DefiningGeometry.
            InvalidateMeasure();
        }

        /// <summary>
        /// These validators reject zero and negative values, so WPF refuses such an assignment with
        /// an exception instead of calling the change callbacks.
        /// </summary>
        private static bool ValidateTolerance(object value)
        {
            return (double)value > 0;
        }

        private static bool ValidateNumber(object value)
        {
            return (int)value > 0;
        }

        private static bool ValidateGap(object value)
        {
            return (double)value > 0;
        }

        #endregion

        #region Geometry Generation

        private PathGeometry GenerateGeometry(PathGeometry pathSrc)
        {
            // When there is no source, this empty geometry is returned as it is, so
            // DefiningGeometry still gets an object.
            PathGeometry pathGeoDst = _pathHelper.GetPathGeometry();

            if (pathSrc == null) return pathGeoDst;

            for (var j = 0; j < Number; j++)
            {
                // The distance between the centre lines of the two outer copies. Each step is Gap
                // plus StrokeThickness.
                double len = ((Number - 1) * (Gap + StrokeThickness));
                // Subtracting half of len centres the offsets on zero, which keeps the source path
                // in the middle. With Number 3, Gap 2 and StrokeThickness 1, the step is 3, len is
                // 6 and the offsets are -3, 0 and 3. With the defaults Number 2 and Gap 2 and a
                // thickness of 1, they are -1.5 and 1.5.
                double offset = (j * (Gap + StrokeThickness)) - len / 2;

                foreach (PathFigure pathFigSrc in pathSrc.Figures)
                {
                    _pathHelper.DumpFigureToList(_points, pathFigSrc);

                    PathFigure pathFigDst = _pathHelper.GetPathFigure();
                    PolyLineSegment segment = _pathHelper.GetPolyLineSegment();
                    // Copying IsClosed closes the copy and also tells GetParallelPoint to wrap
                    // around at the ends of the point list.
                    pathFigDst.IsClosed = pathFigSrc.IsClosed;

                    // The first offset point opens the figure and every later one goes into the
                    // single polyline segment, so each copy keeps the vertex count of its source
                    // figure.
                    for (int i = 0; i < _points.Count; i++)
                    {
                        Point pt = GetParallelPoint(_points, i, offset, pathFigSrc.IsClosed);
                        if (i == 0)
                            pathFigDst.StartPoint = pt;
                        else
                            segment.Points.Add(pt);
                    }

                    pathFigDst.Segments.Add(segment);
                    pathGeoDst.Figures.Add(pathFigDst);
                }
            }

            return pathGeoDst;
        }

        /// <summary>
        /// Returns the vertex at index, moved by offset at right angles to the path. At an open end
        /// the missing neighbour stays at the origin, and the direction built from it is not used.
        /// </summary>
        private Point GetParallelPoint(List<Point> points, int index, double offset, bool isClosed)
        {
            Point p1 = new Point();
            if (index != 0)
                p1 = points[index - 1];
            else if (isClosed)
                p1 = points[points.Count - 1];

            Point p2 = points[index];

            Point p3 = new Point();
            if (index < points.Count - 1)
                p3 = points[index + 1];
            else if (isClosed)
                p3 = points[0];

            Point ptDst;

            // Turning each unit direction by 90 degrees gives a unit normal, so offset is a
            // distance in the same units as the points and its sign chooses the side.
            Vector v1 = p2 - p1;
            v1.Normalize();

            // normal vector
            Vector v1N = new Vector(-v1.Y, v1.X);

            Vector v2 = p3 - p2;
            v2.Normalize();

            // normal vector
            Vector v2N = new Vector(-v2.Y, v2.X);

            // first point of the path
            if (index == 0 && !isClosed)
                ptDst = p2 + offset * v2N;
            else if (index == points.Count - 1 && !isClosed)
                ptDst = p2 + offset * v1N;
            else
            {
                // new points
                Line2D line1 = new Line2D(p2, p1);
                // Both edge lines pass through p2. Shifting each along its own normal and
                // intersecting the two gives a mitred corner.
                Line2D line2 = new Line2D(p2, p3);

                // Adding a vector moves a line by that vector, so line1p is the edge from p1 to p2
                // shifted by offset along v1N.
                Line2D line1p = line1 + offset * v1N;
                Line2D line2p = line2 + offset * v2N;

                // The crossing of the two shifted edges is the copy's corner. For a 90-degree turn
                // with offset 1, it lies the square root of 2 away from p2, along the bisector.
                ptDst = line1p * line2p;
            }
            return ptDst;
        }

        #endregion

        #endregion

        #region Properties.

        public Geometry Data
        {
            get { return (Geometry)GetValue(DataProperty); }
            set { SetValue(DataProperty, value); }
        }

        public double Tolerance
        {
            get { return (double)GetValue(ToleranceProperty); }
            set { SetValue(ToleranceProperty, value); }
        }

        public int Number
        {
            get { return (int)GetValue(NumberProperty); }
            set { SetValue(NumberProperty, value); }
        }

        public double Gap
        {
            get { return (double)GetValue(GapProperty); }
            set { SetValue(GapProperty, value); }
        }
       
        protected override Geometry DefiningGeometry
        {
            // Before Data is first set there are no copies to draw.
            get { return _pathGeoDst ?? Geometry.Empty; }
        }

        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            // The spacing of the copies includes the stroke width.
            if (e.Property == StrokeThicknessProperty)
                DestinationPropertyChanged(e);
        }


        #region Nested type: Line2D

        /// <summary>
        /// A line in the form A·x + B·y + C = 0, used to shift edges and to intersect them.
        /// </summary>
        [Serializable]
        public struct Line2D
        {
            private double a;
            private double b;
            private double c;

            public double A
            {
                get { return a; }
                set { a = value; }
            }

            public double B
            {
                get { return b; }
                set { b = value; }
            }

            public double C
            {
                get { return c; }
                set { c = value; }
            }

            public Line2D(double a, double b, double c)
            {
                // A struct constructor must assign every field before it can call the property
                // setters, which is why the fields are zeroed first.
                this.a = this.b = this.c = 0;

                A = a;
                B = b;
                C = c;
            }

            public Line2D(Point pt1, Point pt2)
            {
                a = b = c = 0;

                A = pt1.Y - pt2.Y;
                B = pt2.X - pt1.X;
                C = (pt1.X * pt2.Y) - (pt2.X * pt1.Y);
            }

            /// <summary>
            /// Any point p on the old line makes p + vect satisfy the new line. Shifting 2y = 0 by
            /// (0,1) gives C = -2, which is the line y = 1.
            /// </summary>
            public static Line2D operator +(Line2D line, Vector vect)
            {
                return new Line2D(line.A, line.B, line.C - line.A * vect.X - line.B * vect.Y);
            }

            /// <summary>
            /// Solves both line equations by Cramer's rule, where k is their determinant and is
            /// zero for parallel lines. Intersecting 2y - 2 = 0 with -2x = 0 gives k = 4 and the
            /// point (0,1).
            /// </summary>
            public static Point operator *(Line2D line1, Line2D line2)
            {
                double k = line1.A * line2.B - (line2.A * line1.B);

                double x = (line1.B * line2.C - line2.B * line1.C) / k;
                double y = (line2.A * line1.C - line1.A * line2.C) / k;

                return new Point(x, y);
            }

            /// <summary>
            /// Prints the coefficients as an expression, for example "0x + 2y + -2".
            /// </summary>
            public override string ToString()
            {
                return string.Format("{0}x + {1}y + {2}", A, B, C);
            }
        }

        #endregion

        #endregion
    }
}
