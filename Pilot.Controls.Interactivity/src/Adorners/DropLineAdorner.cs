/*
 * Draws a drop indicator as a single line along one edge of the adorned element by overriding the
 * base adorner's point calculation to return a two-point segment. Orientation picks the pair of
 * opposite edges, and IsTopHalf picks the leading or trailing edge of that pair.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace belvaro.Adorners
{
    public class DropLineAdorner : DropAdorner
    {
        private Orientation _orientation;

        public DropLineAdorner(UIElement adornedElement, AdornerLayer adornerLayer)
            : base(adornedElement, adornerLayer)
        {
        }

        public Orientation Orientation
        {
            get { return _orientation; }
            set { _orientation = value; }
        }

        public bool IsTopHalf
        {
            get;
            set;
        }

        /// <summary>
        /// Always returns two points, start then end. A Horizontal orientation yields a vertical
        /// line at the left or right edge, and a Vertical orientation yields a horizontal line at
        /// the top or bottom edge.
        /// </summary>
        protected override Point[] DetermineRectPoints(double width, double height, double padding = 0)
        {
            Point[] points;
            if (Orientation == Orientation.Horizontal)
                points = DetermineHorizontalLinePoints(width, height);
            else
                points = DetermineVerticalLinePoints(width, height);

            return points;
        }

        private Point[] DetermineHorizontalLinePoints(double width, double height)
        {
            Point start;
            Point end;
            // For width 100 and height 20, true gives (0,0)-(0,20) on the left edge and false
            // gives (100,0)-(100,20) on the right edge.
            if (IsTopHalf)
            {
                start = new Point(0, 0);
                end = new Point(0, height);
            }
            else
            {
                start = new Point(width, 0);
                end = new Point(width, height);
            }

            return new Point[] { start, end };
        }

        private Point[] DetermineVerticalLinePoints(double width, double height)
        {
            Point start;
            Point end;
            // True gives the top edge at y 0, and false gives the bottom edge at y equal to
            // height.
            if (IsTopHalf)
            {
                start = new Point(0, 0);
                end = new Point(width, 0);
            }
            else
            {
                start = new Point(0, height);
                end = new Point(width, height);
            }

            return new Point[] { start, end };
        }
    }
}
