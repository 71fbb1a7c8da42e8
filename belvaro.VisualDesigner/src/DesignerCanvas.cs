/*
 * Canvas that hosts designer items, starts rubberband selection from left presses on its empty
 * background, and sizes itself to its children plus a margin. A press records the start point,
 * clears the owning designer's selection and takes focus. Mouse moves while that point is set
 * build a RubberbandAdorner from it, and mouse up clears the state and disposes the adorner.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;

using System.Linq;

namespace belvaro.VisualDesigner
{
    /// <summary>
    /// Холст дизайнера.
    /// </summary>
    public class DesignerCanvas : Canvas
    {
        /// <summary>
        /// Set by a left press on the canvas itself, and cleared by mouse up or by a move with the
        /// left button already released.
        /// </summary>
        Boolean _isMouseDown;
        VisualDesigner _visualDesigner;
        /// <summary>
        /// Null whenever no rubberband drag is in progress, and OnMouseMove relies on this to
        /// decide whether to create an adorner.
        /// </summary>
        Point? _rubberbandSelectionStartPoint;
        /// <summary>
        /// Holds the last adorner created, so DetachRubberbandAdorner can dispose it on mouse up.
        /// </summary>
        RubberbandAdorner _rubberbandAdorner;

        #region Constructors

        static DesignerCanvas()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(DesignerCanvas), new FrameworkPropertyMetadata(typeof(DesignerCanvas)));
        }

        /// <summary>
        /// Создает новый экземпляр класса <see cref="DesignerCanvas"/>.
        /// </summary>
        public DesignerCanvas()
        {
            // Defaults are in device-independent units; MeasureOverride adds CanvasMargin to the
            // content extent and ignores size changes smaller than CanvasHysteresis.
            CanvasMargin = 400;
            CanvasHysteresis = 200;
        }

        #endregion Constructors

        #region Public properties

        public int CanvasMargin
        {
            get;
            set;
        }

        public int CanvasHysteresis
        {
            get;
            set;
        }

        internal VisualDesigner VisualDesigner
        {
            // Looks up the ancestor once and caches it; if the lookup returns null, it is repeated
            // on the next access.
            get { return _visualDesigner ?? (_visualDesigner = VisualHelper.GetVisualParent<VisualDesigner>(this)); }
        }

        #endregion Public properties

        #region Overrides
        
        protected override void OnPreviewMouseDown(MouseButtonEventArgs e)
        {
            base.OnPreviewMouseDown(e);

            // Presses on child items have a different Source and are ignored here, so only the
            // bare background starts a selection.
            if (e.Source != this)
            {
                return;
            }

            if (e.LeftButton == MouseButtonState.Pressed)
            {
                _isMouseDown = true;
                _rubberbandSelectionStartPoint = e.GetPosition(this);

                VisualDesigner.UnselectAll();
                Focus();

                e.Handled = true;
            }
        }

        protected override void OnPreviewMouseUp(MouseButtonEventArgs e)
        {
            base.OnPreviewMouseUp(e);

            // Runs for releases from any source, so a drag that ended over a child still clears
            // its start point and adorner.
            ResetState();
            DetachRubberbandAdorner();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            // Covers a button released outside the canvas, where no mouse up reached it, so a
            // stale drag does not continue.
            if ((e.LeftButton != MouseButtonState.Pressed) && _isMouseDown)
            {
                ResetState();
            }

            if (_rubberbandSelectionStartPoint.HasValue)
            {
                // Each move made while the start point is set passes it to a new
                // RubberbandAdorner, provided the canvas has an adorner layer.
                CreateRubberbandAdorner();
            }

            e.Handled = true;
        }

        /// <summary>
        /// Сброс состояния.
        /// </summary>
        private void ResetState()
        {
            _isMouseDown = false;
            _rubberbandSelectionStartPoint = null;
        }

        /// <summary>
        /// Определяет желаемый размер для холста.
        /// </summary>
        /// <param name="constraint">Область рабочего стола.</param>
        /// <returns>Желаемый размер.</returns>
        protected override Size MeasureOverride(Size constraint)
        {
            var size = new Size();

            foreach (UIElement child in InternalChildren)
            {
                var left = Canvas.GetLeft(child);
                var top = Canvas.GetTop(child);

                // Children without Canvas.Left or Canvas.Top get NaN, which is treated as the
                // origin.
                left = double.IsNaN(left) ? 0 : left;
                top = double.IsNaN(top) ? 0 : top;

                if (!child.IsMeasureValid)
                {
                    child.Measure(constraint);
                }

                var desiredSize = child.DesiredSize;
                // Children with a NaN desired size do not extend the canvas.
                if (!double.IsNaN(desiredSize.Width) && !double.IsNaN(desiredSize.Height))
                {
                    size.Width = Math.Max(size.Width, left + desiredSize.Width);
                    size.Height = Math.Max(size.Height, top + desiredSize.Height);
                }
            }
            // add margin
            size.Width += CanvasMargin;
            size.Height += CanvasMargin;
            // В случае если значение меньше CanvasHysteresis, то устанаавливается значение из области
            if (Math.Abs(size.Width - ActualWidth) < CanvasHysteresis)
            {
                size.Width = ActualWidth;
            }

            if (Math.Abs(size.Height - ActualHeight) < CanvasHysteresis)
            {
                size.Height = ActualHeight;
            }

            return size;
        }

        #endregion Overrides

        void CreateRubberbandAdorner()
        {
            var layer = AdornerLayer.GetAdornerLayer(this);
            if (layer != null)
            {
                _rubberbandAdorner = new RubberbandAdorner(this, layer, _rubberbandSelectionStartPoint);
            }
        }

        void DetachRubberbandAdorner()
        {
            if (_rubberbandAdorner != null)
            {
                // Nulling the field after Dispose makes a second mouse up a no-op.
                _rubberbandAdorner.Dispose();
                _rubberbandAdorner = null;
            }
        }
    }
}
