/*
 * Draws a regular polygon with Sides corners, turned by Rotation degrees. The constructor wires
 * one PathGeometry, a closed PathFigure and a PolyLineSegment together once. Every read of
 * DefiningGeometry clears and refills the shared point collection. Vertices are computed inside a
 * 1 by 1 box, and the Stretch default of Fill, set in the static constructor, scales them to the
 * element's size.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;

namespace belvaro.VisualDesigner.Shapes
{
    public class RegularPolygon : Shape
    {
        public static readonly DependencyProperty SidesProperty;
        public static readonly DependencyProperty RotationProperty;

        private readonly PathGeometry _geo = new PathGeometry();
        private readonly PathFigure _figure = new PathFigure();
        private readonly PolyLineSegment _polyline = new PolyLineSegment();
        private readonly PointCollection _points = new PointCollection();

        public RegularPolygon()
        {
            _polyline.Points = _points;
            _figure.IsClosed = true;
            _figure.Segments.Add(_polyline);
            _geo.Figures.Add(_figure);
        }

        static RegularPolygon()
        {
            // Sides defaults to 5 and must be at least 3. Rotation shares ArcSegment's rotation
            // angle and is read in degrees.
            SidesProperty = DependencyProperty.Register("Sides", typeof(int), typeof(RegularPolygon), new FrameworkPropertyMetadata(5, FrameworkPropertyMetadataOptions.AffectsMeasure), ValidateSidesCallback);
            RotationProperty = ArcSegment.RotationAngleProperty.AddOwner(typeof(RegularPolygon), new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsMeasure));
            StretchProperty.OverrideMetadata(typeof(RegularPolygon), new FrameworkPropertyMetadata(Stretch.Fill));
        }

        private static bool ValidateSidesCallback(object value)
        {
            return (int)value > 2;
        }

        public int Sides
        {
            get { return (int)GetValue(SidesProperty); }
            set { SetValue(SidesProperty, value); }
        }

        public double Rotation
        {
            get { return (double)GetValue(RotationProperty); }
            set { SetValue(RotationProperty, value); }
        }

        private Size _sizePolygon;

        protected override Geometry DefiningGeometry
        {
            get
            {
                // A fixed unit box, since only the proportions matter once Stretch scales the
                // geometry.
                _sizePolygon = new Size(1,1);
                _points.Clear();

                // Polygons with an even number of sides start half a step round, so an edge rather
                // than a corner sits at the top. For Sides 4 the angle is 45 and the first vertex
                // is about (0.854, 0.146). For Sides 5 the angle is 0 and the first vertex is
                // (0.5, 0).
                double angle = ((Sides & 1) == 0) ? 180.0 / Sides : 0;       // even or odd?
                angle += Rotation;

                for (int i = 0; i < Sides; i++)
                {
                    double theta = Math.PI * angle / 180;
                    // Angle 0 is the top centre of the box, and growing angles move right and then
                    // down, which is clockwise on screen.
                    double x = _sizePolygon.Width / 2 * (1 + Math.Sin(theta));
                    double y = _sizePolygon.Height / 2 * (1 - Math.Cos(theta));

                    Point pt = new Point(x, y);

                    // The first vertex only starts the figure, and the closed figure draws the
                    // last edge back to it, so the polyline holds Sides - 1 points.
                    if (i == 0)
                        _figure.StartPoint = pt;
                    else
                        _points.Add(new Point(x, y));

                    angle += 360.0 / Sides;
                }

                return _geo;
            }
        }
    }
}
