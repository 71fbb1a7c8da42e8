namespace belvaro.Adorners
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Documents;
    using System.Windows.Media;

    /// <summary>
    /// Drag and drop adorner.
    /// </summary>
    public class DragAdorner : Adorner, IDisposable
    {
        private bool _disposed;

        private AdornerLayer? _adornerLayer;
        private double _leftOffset;
        private double _topOffset;
        private Size _size;
        private ContentPresenter? _contentPresenter;

        /// <summary>
        /// Initializes a new instance of the <see cref="DragAdorner"/> class.
        /// </summary>
        /// <param name="adornedElement">The element being adorned.</param>
        /// <param name="adornerLayer">The drag adorners layer.</param>
        /// <param name="presenter">A visual presenter.</param>
        public DragAdorner(UIElement adornedElement, AdornerLayer adornerLayer, ContentPresenter presenter)
            : this(adornedElement, adornerLayer)
        {
            this._contentPresenter = presenter;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DragAdorner"/> class.
        /// </summary>
        /// <param name="adornedElement">The element being adorned.</param>
        /// <param name="adornerLayer">The drag adorners layer.</param>
        /// <param name="data">The data.</param>
        /// <param name="template">The data template.</param>
        /// <param name="size">The size.</param>
        public DragAdorner(UIElement adornedElement, AdornerLayer adornerLayer, object data, DataTemplate template, Size size)
            : this(adornedElement, adornerLayer, size)
        {
            // An opacity of 0.75 makes the preview translucent. Its size is fixed to the size that
            // was passed in, whatever size the template would choose.
            this._contentPresenter = new ContentPresenter
            {
                Content = data,
                ContentTemplate = template,
                Opacity = 0.75,
                Height = size.Height,
                Width = size.Width
            };
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DragAdorner"/> class.
        /// </summary>
        /// <param name="adornedElement">The element being adorned.</param>
        /// <param name="adornerLayer">The drag adorners layer.</param>
        /// <param name="size">The size.</param>
        public DragAdorner(UIElement adornedElement, AdornerLayer adornerLayer, Size size)
            : this(adornedElement, adornerLayer)
        {
            this._size = size;

            // This pins the adorner's own layout size to the given size.
            this.Height = this._size.Height;
            this.Width = this._size.Width;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DragAdorner"/> class. 
        /// </summary>
        /// <param name="adornedElement">The element being adorned.</param>
        /// <param name="adornerLayer">The drag adorners layer.</param>
        public DragAdorner(UIElement adornedElement, AdornerLayer adornerLayer)
            : base(adornedElement)
        {
            if (adornedElement is null)
            {
                throw new ArgumentNullException("adornedElement");
            }

            if (adornerLayer is null)
            {
                throw new ArgumentNullException("adornerLayer");
            }

            this._adornerLayer = adornerLayer;
            // The adorner puts itself on the layer at construction. Only Dispose takes it off
            // again.
            this._adornerLayer.Add(this);
        }

        /// <summary>
        /// Gets or sets the content presenter.
        /// </summary>
        /// <value>
        /// The content presenter.
        /// </value>
        public ContentPresenter? ContentPresenter
        {
            get
            {
                return this._contentPresenter;
            }

            set
            {
                this._contentPresenter = value;
            }
        }

        /// <summary>
        ///  Gets or sets the size.
        /// </summary>
        /// <value>The size.</value>
        public Size Size
        {
            get
            {
                return this._size;
            }

            set
            {
                this._size = value;
            }
        }

        /// <summary>
        /// Measures the override.
        /// </summary>
        /// <param name="constraint">The constraints.</param>
        /// <returns>The content presenter size.</returns>
        protected override Size MeasureOverride(Size constraint)
        {
            // Layout is handed to the one child, and the adorner's desired size is the presenter's
            // desired size.
            this._contentPresenter.Measure(constraint);
            return this._contentPresenter.DesiredSize;
        }

        /// <summary>
        /// Arranges the override.
        /// </summary>
        /// <param name="finalSize">The final size.</param>
        /// <returns>The final arranged size.</returns>
        protected override Size ArrangeOverride(Size finalSize)
        {
            this._contentPresenter.Arrange(new Rect(finalSize));
            return finalSize;
        }

        /// <summary>
        /// Gets the visual child at the specified index.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <returns>The child.</returns>
        protected override Visual GetVisualChild(int index)
        {
            // VisualChildrenCount is 1, so only index 0 is requested.
            return this._contentPresenter;
        }

        /// <summary>
        /// Gets the visual children count.
        /// </summary>
        /// <returns>Returns visual children count.</returns>
        protected override int VisualChildrenCount
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// Updates the location of the adorner based on the left and the right.
        /// </summary>
        /// <param name="left">The left value.</param>
        /// <param name="top">The top value.</param>
        public void UpdatePosition(double left, double top)
        {
            this._leftOffset = left;
            this._topOffset = top;

            // Updating the layer for the adorned element makes it query GetDesiredTransform again,
            // so the new offsets take effect.
            if (this._adornerLayer is not null)
            {
                this._adornerLayer.Update(this.AdornedElement);
            }
        }

        /// <summary>
        /// Gets the desired transform.
        /// </summary>
        /// <param name="transform">The transform.</param>
        /// <returns>The general transform group.</returns>
        public override GeneralTransform GetDesiredTransform(GeneralTransform transform)
        {
            // The offset is applied after the layer's own transform. For example, offsets (30, 12)
            // move the preview 30 units right and 12 down from the adorned element's origin.
            return new GeneralTransformGroup
            {
                Children =
                            {
                                base.GetDesiredTransform(transform),
                                new TranslateTransform(this._leftOffset, this._topOffset)
                            }
            };
        }

        /// <summary>
        /// Dispose the object.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose the resources.
        /// </summary>
        /// <param name="disposing">True to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected virtual void Dispose(bool disposing)
        {
            // The flag makes repeated Dispose calls no-ops, so the adorner is removed from the
            // layer only once.
            if (!this._disposed)
            {
                if (disposing)
                {
                    // Removing the adorner takes the preview off screen.
                    this._adornerLayer.Remove(this);
                    this._adornerLayer = null;
                }

                this._disposed = true;
            }
        }
    }
}
