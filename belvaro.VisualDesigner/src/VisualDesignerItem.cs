/*
 * Provides an abstract WPF content control for items on a designer canvas. Left, Top, ZIndex and
 * IsSelected share the framework's Canvas, Panel and Selector properties, so a hosting canvas and
 * selector-style bindings read the same values. A change to IsSelected raises Selected or
 * Unselected. Each layout pass compares the integer part of position and size with the last values
 * seen, and raises a bubbling PositionChanged when they differ. Mouse and arrow-key input is
 * passed to the owning VisualDesigner, which keeps the selection and moves items. Handlers hooked
 * in the constructor are unhooked by Dispose, which runs when the item unloads with a sentinel
 * data context.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;

namespace belvaro.VisualDesigner
{
    public abstract class VisualDesignerItem : ContentControl, ISelectable, IGroupable, IDragConnectionOver, IDisposable
    {
        //The associated designer
        private DesignerCanvas _designerCanvas;
        /// <summary>
        /// Set by the VisualDesigner getter and kept once a non-null value is found; while it is
        /// null, each access looks the owner up again.
        /// </summary>
        private VisualDesigner _visualDesigner;
        /// <summary>
        /// Makes Dispose run its unhooking only once, however often it is called.
        /// </summary>
        private bool _disposed;

        #region ctor

        /// <summary>
        /// Derived types inherit this default style key, so they use the VisualDesignerItem theme
        /// style unless they override the key themselves.
        /// </summary>
        static VisualDesignerItem()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(VisualDesignerItem), new FrameworkPropertyMetadata(typeof(VisualDesignerItem)));
        }

        /// <summary>
        /// These four handlers are removed again in Dispose(true).
        /// </summary>
        protected VisualDesignerItem()
        {
            // hook event handlers
            RequestBringIntoView += OnRequestBringIntoView;
            LayoutUpdated += OnLayoutUpdated;
            Loaded += OnLoaded;
            Unloaded += OnUnloaded;
        }
        #endregion

        public VisualDesigner VisualDesigner
        {
            get
            {
                if (_visualDesigner is null)
                {
                    // Resolves the ItemsControl that generated this item as its container; the
                    // result is null when the item was not generated by a VisualDesigner.
                    _visualDesigner = ItemsControl.ItemsControlFromItemContainer(this) as VisualDesigner;
                }
                return _visualDesigner;
            }
        }
        /// <summary>
        /// the associated designer
        /// </summary>
        public DesignerCanvas DesignerCanvas
        {
            get
            {
                if (_designerCanvas is null)
                {
                    // Walks up the visual tree to the nearest DesignerCanvas and keeps it once
                    // found; it stays null until the item is in that tree.
                    _designerCanvas = VisualHelper.GetVisualParent<DesignerCanvas>(this);
                }
                return _designerCanvas;
            }
        }
        protected abstract VisualDesignerItemKind Kind { get; }

        /// <summary>
        /// The selection policy 
        /// </summary>
        [Obsolete]
        internal virtual SelectionPolicy SelectionPolicy => SelectionPolicy.Intersect;

        /// <summary>
        /// Defaults to absolute placement; derived types may return another arrangement.
        /// </summary>
        internal virtual CanvasArrangement CanvasArrangement => CanvasArrangement.Absolute;

        #region EventHandlers
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Unhooked on the first Loaded, so OnItemLoaded runs only once even if the item is
            // unloaded and loaded again.
            Loaded -= OnLoaded;
            OnItemLoaded();
        }
        protected virtual void OnItemLoaded()
        {
        }
        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            // Unloaded also fires when the item only leaves the visual tree for a while; only a
            // DataContext the helper reports as a sentinel object is treated as removal.
            if (BindingHelper.IsSentinelObject(DataContext))
            {
                OnItemRemoved();
            }
        }
        /// <summary>
        /// The default disposes the item, which unhooks its handlers; an override that skips the
        /// base call keeps them hooked.
        /// </summary>
        protected virtual void OnItemRemoved()
        {
            Dispose(true);
        }

        /// <summary>
        /// Entry point for rubber-band selection; the base DoSelect returns false, so an item is
        /// never picked by the band unless a derived type tests the rectangle.
        /// </summary>
        internal bool DoSelectInternal(Rect rubberBand)
        {
            return DoSelect(rubberBand);
        }
        protected virtual bool DoSelect(Rect rubberBand)
        {
            return false;
        }

        /// <summary>
        /// Moves relative to the current position: with Left 10 and Top 20, Move(5, -2) gives Left
        /// 15 and Top 18.
        /// </summary>
        public virtual void Move(double x, double y)
        {
            Left += x;
            Top += y;
        }
        public virtual void MoveTo(double x, double y)
        {
            Left = x;
            Top = y;
        }
        #endregion

        #region Position dependency property

        /// <summary>
        /// Because these add owners to Canvas.Left and Canvas.Top, setting Left or Top is what a
        /// hosting Canvas reads for placement, and bindings are two-way by default.
        /// </summary>
        public static readonly DependencyProperty LeftProperty = Canvas.LeftProperty.AddOwner(typeof(VisualDesignerItem), new FrameworkPropertyMetadata(0d, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnPositionChanged));
        public static readonly DependencyProperty TopProperty = Canvas.TopProperty.AddOwner(typeof(VisualDesignerItem), new FrameworkPropertyMetadata(0d, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnPositionChanged));
        public double Left
        {
            get { return (double)GetValue(LeftProperty); }
            set { SetValue(LeftProperty, value); }
        }

        public double Top
        {
            get { return (double)GetValue(TopProperty); }
            set { SetValue(TopProperty, value); }
        }

        private static void OnPositionChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Forwards to an instance method with an empty body; PositionChanged is raised from
            // the layout pass instead.
            if (!(d is VisualDesignerItem visualDesignerItem)) return;
            visualDesignerItem.OnPositionChanged(d, null);
        }

        /// <summary>
        /// Last position and size seen by OnLayoutUpdated; only their integer parts are compared.
        /// </summary>
        private double _prevPosX;
        private double _prevPosY;
        private double _prevSizeW;
        private double _prevSizeH;

        #endregion

        #region Selected event
        /// <summary>
        /// Raised when the item is selected.
        /// </summary>
        public static readonly RoutedEvent SelectedEvent = Selector.SelectedEvent.AddOwner(typeof(VisualDesignerItem));
        public event RoutedEventHandler Selected
        {
            add { AddHandler(SelectedEvent, value); }
            remove { RemoveHandler(SelectedEvent, value); }
        }
        #endregion
        #region Unselected event
        public static readonly RoutedEvent UnselectedEvent = Selector.UnselectedEvent.AddOwner(typeof(VisualDesignerItem));
        public event RoutedEventHandler Unselected
        {
            add { AddHandler(UnselectedEvent, value); }
            remove { RemoveHandler(UnselectedEvent, value); }
        }
        #endregion

        #region PositionChanged Event

        /// <summary>
        /// Bubbles, so an ancestor such as the designer can handle position changes for all of its
        /// items.
        /// </summary>
        public static readonly RoutedEvent PositionChangedEvent =
            EventManager.RegisterRoutedEvent("PositionChanged", RoutingStrategy.Bubble,
                typeof(PositionChangedRoutedEventHandler), typeof(VisualDesignerItem));
        public event PositionChangedRoutedEventHandler PositionChanged
        {
            add { AddHandler(PositionChangedEvent, value); }
            remove { RemoveHandler(PositionChangedEvent, value); }
        }

        #endregion

        #region Drag And Drop
        public static readonly DependencyProperty IDProperty = DependencyProperty.Register("ID", typeof(string), typeof(VisualDesignerItem), new PropertyMetadata(null));
        public string ID
        {
            get { return (string)GetValue(IDProperty); }
            set { SetValue(IDProperty, value); }
        }

        public static readonly DependencyProperty GroupIDProperty = DependencyProperty.Register("GroupID", typeof(string), typeof(VisualDesignerItem), new PropertyMetadata(null));
        public string GroupID
        {
            get { return (string)GetValue(GroupIDProperty); }
            set { SetValue(GroupIDProperty, value); }
        }
        public static readonly DependencyProperty IsGroupProperty = DependencyProperty.Register("IsGroup", typeof(bool), typeof(VisualDesignerItem), new PropertyMetadata(false));

        public bool IsGroup
        {
            get { return (bool)GetValue(IsGroupProperty); }
            set { SetValue(IsGroupProperty, value); }
        }

        /// <summary>
        /// Register a IsSelected property, used to indicate if a Item is selected
        /// </summary>
        public static readonly DependencyProperty IsSelectedProperty = Selector.IsSelectedProperty.AddOwner(typeof(VisualDesignerItem), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnIsSelectedChanged));

        /// <summary>
        /// A true new value raises Selected, a false one raises Unselected, each with this item as
        /// the source.
        /// </summary>
        private static void OnIsSelectedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var item = d as VisualDesignerItem;
            if ((bool)e.NewValue)
            {
                item.OnSelected(new RoutedEventArgs(Selector.SelectedEvent, item));
            }
            else
            {
                item.OnUnselected(new RoutedEventArgs(Selector.UnselectedEvent, item));
            }
        }

        /// <summary>
        /// Indicates whether the Item is selected.
        /// </summary>
        public bool IsSelected
        {
            get { return (bool)GetValue(IsSelectedProperty); }
            set { SetValue(IsSelectedProperty, value); }
        }

        protected virtual void OnSelected(RoutedEventArgs e)
        {
            HandleIsSelectedChanged(true, e);
        }
        protected virtual void OnUnselected(RoutedEventArgs e)
        {
            HandleIsSelectedChanged(false, e);
        }

        /// <summary>
        /// Reads IsSelected, which already holds the new value, and focuses the item when it is
        /// selected before raising the event.
        /// </summary>
        private void HandleIsSelectedChanged(bool newValue, RoutedEventArgs e)
        {
            if (IsSelected)
            {
                Focus();
            }

            RaiseEvent(e);
        }
        /// <summary>
        /// Indicates whether the item is being dragged.
        /// </summary>
        public static readonly DependencyProperty IsInCoactionProperty =
             DependencyProperty.Register("IsInCoaction", typeof(bool), typeof(VisualDesignerItem),
                 new FrameworkPropertyMetadata(false, OnIsDraggingChanged));

        public bool IsInCoaction
        {
            get
            {
                return (bool)GetValue(IsInCoactionProperty);
            }
            set
            {
                SetValue(IsInCoactionProperty, value);
            }
        }
        /// <summary>
        /// Indicates whether the Item is being dragged Connection over.
        /// </summary>
        public static readonly DependencyProperty IsDragConnectionOverProperty =
            DependencyProperty.Register("IsDragConnectionOver", typeof(bool), typeof(VisualDesignerItem), new PropertyMetadata(false));

        public bool IsDragConnectionOver
        {
            get
            {
                return (bool)GetValue(IsDragConnectionOverProperty);
            }
            set
            {
                SetValue(IsDragConnectionOverProperty, value);
            }
        }

        /// <summary>
        /// Attached property, so a template for the drag thumb can be set on any UIElement.
        /// </summary>
        public static readonly DependencyProperty DragThumbTemplateProperty = DependencyProperty.RegisterAttached("DragThumbTemplate", typeof(ControlTemplate), typeof(VisualDesignerItem));

        public static ControlTemplate GetDragThumbTemplate(UIElement element)
        {
            return (ControlTemplate)element.GetValue(DragThumbTemplateProperty);
        }

        public static void SetDragThumbTemplate(UIElement element, ControlTemplate value)
        {
            element.SetValue(DragThumbTemplateProperty, value);
        }

        /// <summary>
        /// Acts only when IsInCoaction changes from true to false, so the binding sources receive
        /// the position reached when the interaction ends.
        /// </summary>
        private static void OnIsDraggingChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is VisualDesignerItem visualDesignerItem && (bool)e.OldValue && visualDesignerItem != null)
            {
                visualDesignerItem.ExplicitUpdateBinding();
            }
        }

        /// <summary>
        /// Pushes the current Left and Top into their binding sources; when no binding is set, the
        /// expression is null and nothing happens.
        /// </summary>
        private void ExplicitUpdateBinding()
        {
            BindingExpression bindingXExpression = GetBindingExpression(LeftProperty);
            bindingXExpression?.UpdateSource();

            BindingExpression bindingYExpression = GetBindingExpression(TopProperty);
            bindingYExpression?.UpdateSource();
        }

        #endregion

        #region MyRegion

        /// <summary>
        /// Shares Panel.ZIndex, so the hosting panel uses this value for stacking order, and it
        /// binds two-way by default.
        /// </summary>
        public static readonly DependencyProperty ZIndexProperty = Panel.ZIndexProperty.AddOwner(typeof(VisualDesignerItem),
            new FrameworkPropertyMetadata((int)0, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
        public int ZIndex
        {
            get { return (int)GetValue(ZIndexProperty); }
            set { SetValue(ZIndexProperty, value); }
        }

        #endregion
        #region VisualDesignerPanelItem

        /// <summary>
        /// LayoutUpdated fires for layout passes anywhere in the tree, so the integer comparison
        /// keeps sub-pixel changes from raising events: Left moving from 10.2 to 10.8 gives 10 both
        /// times and raises nothing, while 10.8 to 11.1 raises.
        /// </summary>
        private void OnLayoutUpdated(object sender, EventArgs eventArgs)
        {

            // Skips the check while the item is not loaded or is hidden; the stored values stay as
            // they were.
            if (!IsLoaded || !IsVisible) return;

            if ((int)_prevPosX != (int)Left || (int)_prevPosY != (int)Top || (int)_prevSizeW != (int)ActualWidth || (int)_prevSizeH != (int)ActualHeight)
            {
                // The full double values are stored, and the next pass truncates them again when
                // it compares.
                _prevPosX = Left;
                _prevPosY = Top;
                _prevSizeW = ActualWidth;
                _prevSizeH = ActualHeight;
                OnPositionChangedInternal();
            }
        }

        private void OnSizeChanged(object sender, SizeChangedEventArgs eventArgs)
        {
        }
        private void OnPositionChanged(object sender, EventArgs eventArgs)
        {
        }

        /// <summary>
        /// Raises PositionChanged with the current Left and Top; the virtual OnPositionChanged runs
        /// only if no handler along the route marked the event handled.
        /// </summary>
        private void OnPositionChangedInternal()
        {
            if (IsLoaded)
            {
                Point pos = new Point(Left, Top);
                var eventArgs = new PositionChangedRoutedEventArgs(PositionChangedEvent, this, pos);
                RaiseEvent(eventArgs);
                if (eventArgs.Handled == false)
                {
                    OnPositionChanged(eventArgs);
                }
            }
        }

        protected virtual void OnPositionChanged(PositionChangedRoutedEventArgs eventArgs)
        {
        }

        #endregion

        /// <summary>
        /// Marks every request handled, so the default scroll never runs; only with zero or one
        /// selected item is the item's rectangle scrolled into view by the canvas.
        /// </summary>
        private void OnRequestBringIntoView(object sender, RequestBringIntoViewEventArgs e)
        {

            //if a single item is selected, we call bring into view
            //otherwise auto scrolls... irritating!!
            if (VisualDesigner.SelectedItems != null && VisualDesigner.SelectedItems.Count < 2)
            {
                // Left and Top give the item's top-left corner in canvas coordinates.
                Point posItemTopLeft = new Point(Left, Top);
                // An auto-sized item has no Width or Height set, so its laid-out size is used.
                Size itemSize = new Size(ActualWidth, ActualHeight);
                Rect b = new Rect(posItemTopLeft, itemSize);
                DesignerCanvas.BringIntoView(b);
            }
            e.Handled = true;
        }
        protected override void OnMouseRightButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseRightButtonDown(e);
        }
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
        }
        /// <summary>
        /// Handles every mouse button the same way, after the base handling.
        /// </summary>
        protected override void OnMouseDown(MouseButtonEventArgs e)
        {
            base.OnMouseDown(e);
            HandleMouseButtonDown(e.ChangedButton);
        }
        private void HandleMouseButtonDown(MouseButton mouseButton)
        {
            // Selection changes only if the item can take keyboard focus.
            if (Focus() == true)
            {
                //do multiselection when ctrl or shift pressed. 
                if ((Keyboard.Modifiers & (ModifierKeys.Control | ModifierKeys.Shift)) != 0)
                {
                    if (!IsSelected) VisualDesigner.Select(this);
                    else VisualDesigner.Unselect(this);
                }
                else
                {
                    // Without modifiers, clicking an unselected item replaces the selection with
                    // it, while clicking an item already selected keeps the whole selection.
                    if (IsSelected == false)
                    {
                        VisualDesigner.UnselectAll();
                        VisualDesigner.Select(this);
                    }
                }
            }
        }
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            // Arrow keys are passed to the designer to move items and are marked handled, so their
            // routing stops here.
            if (e.Key == Key.Left || e.Key == Key.Up || e.Key == Key.Right || e.Key == Key.Down)
            {
                VisualDesigner.HandleItemsMoveOnKeyDown(e);
                e.Handled = true;
            }
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            // Every key release is passed on, so the designer can end a keyboard move.
            VisualDesigner.HandleItemsMoveOnKeyUp(e);
        }
        #region Dispose

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Handlers are unhooked only when disposing is true; _disposed is set in either case, so
        /// later calls do nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    RequestBringIntoView -= OnRequestBringIntoView;
                    LayoutUpdated -= OnLayoutUpdated;
                    Loaded -= OnLoaded;
                    Unloaded -= OnUnloaded;
                }
                _disposed = true;
            }
        }
        #endregion
    }
}
