/*
 * Draws one straight line from StartPoint to EndPoint. Both properties reuse LineGeometry's and
 * are flagged AffectsMeasure, so setting either starts a new measure pass, in which
 * DefiningGeometry is read.
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;

namespace belvaro.VisualDesigner.Shapes
{
    public class PointLine: Shape
    {
        /// <summary>
        /// Both ends default to the origin, which gives a zero-length line until they are set.
        /// </summary>
        public static readonly DependencyProperty StartPointProperty = LineGeometry.StartPointProperty.AddOwner(typeof(PointLine),new FrameworkPropertyMetadata(new Point(0, 0), FrameworkPropertyMetadataOptions.AffectsMeasure));
        public static readonly DependencyProperty EndPointProperty = LineGeometry.EndPointProperty.AddOwner(typeof(PointLine), new FrameworkPropertyMetadata(new Point(0, 0), FrameworkPropertyMetadataOptions.AffectsMeasure));

        public Point StartPoint
        {
            get { return (Point)GetValue(StartPointProperty ); }
            set { SetValue(StartPointProperty, value); }
        }
        public Point EndPoint
        {
            get { return (Point)GetValue(EndPointProperty); }
            set { SetValue(EndPointProperty, value); }
        }

        private readonly LineGeometry _linegeo = new LineGeometry();

        protected override Geometry DefiningGeometry
        {
            get 
            {
                // One LineGeometry is refreshed with the current end points on each read, so no
                // new geometry is created per read.
                _linegeo.StartPoint = StartPoint;
                _linegeo.EndPoint = EndPoint;
                return _linegeo; 
            }
        }
    }
}
