/*
 * Draws a rectangle outline around an element inside an adorner layer, with the outline's opacity
 * pulsing through an animation. The constructor adds the adorner to the layer at once, and Dispose
 * removes it again. Unless a Pen or Brush is supplied, the outline is green when CanDropIndicator
 * is true and red when it is false. The setters only store values and do not trigger a redraw, so
 * changes show on the next render.
 */
using System;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;

namespace belvaro.Adorners
{
    public class DropAdorner : Adorner, IDisposable
    {
        private bool _disposed;

        #region Fields

        private AdornerLayer _adornerLayer;

        private Pen _pen;
        private Brush _brush;
        private System.Windows.Media.Animation.AnimationTimeline _animation;

        /// <summary>
        /// Starts true, so an adorner left unconfigured draws green.
        /// </summary>
        private bool _canDropIndicator = true;

        #endregion // Fields

        #region Public Interface

        public DropAdorner(
            UIElement adornedElement,
            AdornerLayer adornerLayer)
            : base(adornedElement)
        {
            if (adornedElement == null)
                throw new ArgumentNullException(nameof(adornedElement));

            if (adornerLayer == null)
                throw new ArgumentNullException(nameof(adornerLayer));

            // Not hit-testable, so mouse and drag input pass through the outline to the elements
            // beneath it.
            this.IsHitTestVisible = false;
            _adornerLayer = adornerLayer;
            _adornerLayer.Add(this);

            // Opacity runs from 0.5 to 1.0 in half a second and then reverses, so one full pulse
            // takes one second and it repeats forever.
            _animation = new System.Windows.Media.Animation.DoubleAnimation(
                0.5, 1.0, new Duration(TimeSpan.FromSeconds(0.5)))
            {
                AutoReverse = true,
                RepeatBehavior = System.Windows.Media.Animation.RepeatBehavior.Forever
            };
        }

        public System.Windows.Media.Animation.AnimationTimeline Animation
        {
            get { return _animation; }
            set { _animation = value; }
        }

        public Pen Pen
        {
            get { return _pen; }
            set { _pen = value; }
        }

        public Brush Brush
        {
            get { return _brush; }
            set { _brush = value; }
        }

        public bool CanDropIndicator
        {
            get { return _canDropIndicator; }
            set { _canDropIndicator = value; }
        }

        #endregion // Public Interface

        #region Base Class Overrides

        protected override void OnRender(DrawingContext drawingContext)
        {
            if (drawingContext == null)
                throw new ArgumentNullException(nameof(drawingContext));

            Brush renderBrush = Brush    // If value available .... else determine localy
                ?? new SolidColorBrush(CanDropIndicator
                    ? Colors.Green
                    : Colors.Red);

            Pen renderPen = Pen ?? new Pen(renderBrush, 2);
            // A frozen brush cannot be animated, so the outline is drawn with a copy.
            if (renderPen.Brush.IsFrozen)
                renderPen = renderPen.Clone();

            // The animation is started on the pen's brush during every render, so a newly set
            // Animation takes effect on the next redraw.
            renderPen.Brush.BeginAnimation(
                Brush.OpacityProperty,
                Animation);

            // With the default padding of 0, a 100 by 40 element gives the corners (0,0) and
            // (100,40), which is exactly its render bounds.
            Point[] points = DetermineRectPoints(AdornedElement.RenderSize.Width, AdornedElement.RenderSize.Height);

            // The fill is null, so only the outline is drawn.
            drawingContext.DrawRectangle(
                default,
                renderPen,
                new Rect(points[0], points[1]));
        }

        /// <summary>
        /// The padding grows the rectangle on every side. For example, a padding of 5 on a 100 by
        /// 40 element gives the corners (-5,-5) and (105,45).
        /// </summary>
        protected virtual Point[] DetermineRectPoints(double width, double height, double padding = 0)
        {
            var points = new Point[2];
            points[0] = new Point(-padding, -padding);
            points[1] = new Point(width + padding, height + padding);
            return points;
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion // Base Class Overrides
        protected virtual void Dispose(bool disposing)
        {
            // Later calls do nothing, so the layer's Remove runs only once.
            if (!_disposed)
            {
                if (disposing)
                {
                    _adornerLayer.Remove(this);
                    this._adornerLayer = null;
                }

                _disposed = true;
            }
        }
    }
}
