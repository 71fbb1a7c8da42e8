using System.Collections;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;

namespace belvaro.Behaviors
{
    /// <summary>
    /// Selector behavior class that supports two way binding of selected items.
    /// </summary>
    public class SelectorBehavior
    {
        /// <summary>
        /// Defines the UpdateSelectedOnMouseDown attached property.
        /// </summary>
        public static readonly DependencyProperty UpdateSelectedOnMouseDownProperty =
            DependencyProperty.RegisterAttached(
                "UpdateSelectedOnMouseDown",
                typeof(bool),
                typeof(SelectorBehavior),
                new UIPropertyMetadata(false, OnUpdateSelectedOnMouseDownPropertyChanged));

        /// <summary>
        /// Update selected items on mouse down.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event arguments.</param>
        private static void SelectorOnPreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            // The handler is only attached by OnUpdateSelectedOnMouseDownPropertyChanged, which
            // already requires a Selector. This check guards direct use of the handler.
            Selector selector = sender as Selector;
            
            if (selector is null)
                throw new System.NotSupportedException("The SelectorBehavior can be attached only to System.Windows.Controls.Primitives.Selector!");

            // This is null when SelectedItem has no binding, and then nothing happens. Otherwise
            // SelectedItem is pushed into its binding source, but only while keyboard focus is
            // outside the selector.
            BindingExpression expression = selector.GetBindingExpression(Selector.SelectedItemProperty);
           
            // selector.SelectedItem works fine with multiple selection if selection is done with mouse only.
            // But in case mouse and keyboard when arrow keys are used after mouse selection SelectedItem is out of sync  
            // Also IsKeyboardFocusWithin is true when control is launched by arrow keys and does not respond to mouse
            if (expression is not null && !selector.IsKeyboardFocusWithin)

                expression.UpdateSource();
        }

        /// <summary>
        /// Gets a value indicating whether selected items should be updated on mouse down.
        /// </summary>
        /// <param name="obj">A dependency object.</param>
        /// <returns>A value.</returns>
        public static bool GetUpdateSelectedOnMouseDown(DependencyObject obj)
        {
            return (bool)obj.GetValue(UpdateSelectedOnMouseDownProperty);
        }

        /// <summary>
        /// Set a value indicating whether selected items should be updated on mouse down.
        /// </summary>
        /// <param name="obj">A dependency object.</param>
        /// <param name="value">A value to set.</param>
        public static void SetUpdateSelectedOnMouseDown(DependencyObject obj, bool value)
        {
            obj.SetValue(UpdateSelectedOnMouseDownProperty, value);
        }

        /// <summary>
        /// Update selected items on mouse down value changed.
        /// </summary>
        /// <param name="d">A dependency object.</param>
        /// <param name="e">Event arguments.</param>
        private static void OnUpdateSelectedOnMouseDownPropertyChanged(
            DependencyObject d, 
            DependencyPropertyChangedEventArgs e)
        {
            // The hard cast throws InvalidCastException when the property is set on anything other
            // than a Selector.
            var selector = (Selector)d;

            // WPF calls this only when the value really changes, so setting true twice does not
            // subscribe the handler twice.
            if ((bool)e.NewValue)
            {
                selector.PreviewMouseDown += SelectorOnPreviewMouseDown;
            }
            else
            {
                selector.PreviewMouseDown -= SelectorOnPreviewMouseDown;
            }
        }

        /// <summary>
        /// A private class encapsulating the logic for internal synchronization between both ListBox.SelectedItems and SelectedItems list.
        /// </summary>
        private class SelectedItemsBinder
        {
            /// <summary>
            /// A private ListBox reference.
            /// </summary>
            private readonly Selector _selector;

            /// <summary>
            /// A private value of the collection object passed via attached property.
            /// </summary>
            private readonly IList _collection;

            /// <summary>
            /// Link to the IList object of SelectedItems of the inner ListBox control.
            /// </summary>
            public IList SelectorSelectedItems
            {
                // This is looked up on each access. It throws InvalidOperationException for a
                // selector that is neither a MultiSelector nor a ListBox.
                get { return GetSelectorSelectedItems(_selector); }
            }

            /// <summary>
            /// Initializes a new instance of the <see cref="SelectedItemsBinder"/> class.
            /// </summary>
            /// <param name="selector">A list box or a list view.</param>
            /// <param name="collection">The collection.</param>
            public SelectedItemsBinder(Selector selector, IList collection)
            {
                if (selector is null)
                {
                    throw new System.ArgumentNullException("selector");
                }

                if (collection is null)
                {
                    throw new System.ArgumentNullException("collection");
                }

                this._selector = selector;
                this._collection = collection;

                // The bound collection wins at construction: the selector's earlier selection is
                // dropped and replaced by the collection's items.
                this.SelectorSelectedItems.Clear();
                foreach (object item in this._collection)
                {
                    this.SelectorSelectedItems.Add(item);
                }
            }

            /// <summary>
            /// Binds this instance.
            /// </summary>
            public void Bind()
            {
                // Bind runs only after the constructor has seeded the selection. Because of that,
                // those SelectionChanged events never reach the collection while it is being
                // enumerated.
                this._selector.Loaded += this.SelectorLoaded;
                this._selector.Unloaded += this.SelectorUnloaded;
                this._selector.SelectionChanged += this.SelectorSelectionChanged;

                // A collection without change notification is only written to. Later edits to it
                // do not reach the selector.
                if (this._collection is INotifyCollectionChanged)
                {
                    ((INotifyCollectionChanged)this._collection).CollectionChanged += this.SourceCollectionChanged;
                }
            }

            /// <summary>
            /// Unbinds this instance.
            /// </summary>
            public void UnBind()
            {
                // This mirrors Bind. OnSelectedItemsChanged calls it before a new collection is
                // attached, so the old collection stops being updated.
                this._selector.Loaded -= this.SelectorLoaded;
                this._selector.Unloaded -= this.SelectorUnloaded;
                this._selector.SelectionChanged -= this.SelectorSelectionChanged;

                if (this._collection is INotifyCollectionChanged)
                {
                    ((INotifyCollectionChanged)this._collection).CollectionChanged -= this.SourceCollectionChanged;
                }
            }

            private void SelectorLoaded(object sender, RoutedEventArgs e)
            {
                // Both are copied because the call below edits _collection, and removing from a
                // list while enumerating it would throw. For example, collection {A,B} and
                // selection {B,C} make the collection {B,C}.
                var collectionItems = this._collection.Cast<object>().ToArray();
                var selectorSelectedItems = this.SelectorSelectedItems.Cast<object>().ToArray();

                this.SelectorSelectionChanged(collectionItems, selectorSelectedItems);
            }

            private void SelectorUnloaded(object sender, RoutedEventArgs e)
            {
            }

            private void SourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
            {
                // A Reset carries neither OldItems nor NewItems, so the selection is rebuilt from
                // the collection.
                if (e.Action == NotifyCollectionChangedAction.Reset)
                {
                    var items = this._collection.Cast<object>().ToArray();
                    this.SelectorSelectedItems.Clear();
                    foreach (object item in items)
                        this.SelectorSelectedItems.Add(item);
                    return;
                }

                foreach (object item in e.OldItems ?? new object[0])
                {
                    // Each change to SelectedItems raises SelectionChanged, which feeds back into
                    // _collection. The Contains checks stop that echo from adding duplicates.
                    this.SelectorSelectedItems.Remove(item);
                }

                foreach (object item in e.NewItems ?? new object[0])
                {
                    // Null items, the new-item placeholder and items that are already selected are
                    // skipped.
                    if (item != null
                        && !NewItemPlaceholderHelper.IsNewItemPlaceholder(item)
                        && !this.SelectorSelectedItems.Contains(item))
                    {
                        this.SelectorSelectedItems.Add(item);
                    }
                }
            }

            private void SelectorSelectionChanged(object sender, SelectionChangedEventArgs e)
            {
                // SelectionChanged bubbles: a selector nested in an item template is not this one.
                if (e.OriginalSource != this._selector)
                {
                    return;
                }

                // Removals are applied before additions, so an item that is both removed and added
                // ends up present.
                this.SelectorSelectionChanged(e.RemovedItems, e.AddedItems);
            }

            private void SelectorSelectionChanged(IList removedItems, IList addedItems)
            {
                // Update the collection
                foreach (object item in removedItems ?? new object[0])
                {
                    this._collection.Remove(item);
                }

                foreach (object item in addedItems ?? new object[0])
                {
                    if (item != null
                        && !NewItemPlaceholderHelper.IsNewItemPlaceholder(item)
                        && !this._collection.Contains(item))
                    {
                        this._collection.Add(item);
                    }
                }
            }

            /// <summary>
            /// MultiSelector is tested first and ListBox second. Any other Selector throws.
            /// </summary>
            private static IList GetSelectorSelectedItems(Selector selector)
            {
                if (selector is null)
                {
                    throw new System.ArgumentNullException("selector");
                }

                if (selector is MultiSelector)
                {
                    return ((MultiSelector)selector).SelectedItems;
                }

                if (selector is ListBox)
                {
                    return ((ListBox)selector).SelectedItems;
                }
                

                throw new System.InvalidOperationException("Target object has no SelectedItems property to bind.");
            }
        }

        #region Private SelectedItemsBinder DependencyProperty. Not to conflict with C# automatic Get() and Set() names. 

        /// <summary>
        /// SelectedItemsBinder object as attached DependencyProperty.
        /// </summary>
        private static readonly DependencyProperty SelectedItemsBinderProperty =
            DependencyProperty.RegisterAttached(
                "SelectedItemsBinder",
                typeof(SelectedItemsBinder),
                typeof(SelectorBehavior));

        /// <summary>
        /// The binder is stored per selector so that the change handler can find and unbind the
        /// previous one.
        /// </summary>
        private static SelectedItemsBinder GetSelectedItemsBinder(DependencyObject obj)
        {
            return (SelectedItemsBinder)obj.GetValue(SelectedItemsBinderProperty);
        }

        private static void SetSelectedItemsBinder(DependencyObject obj, SelectedItemsBinder items)
        {
            obj.SetValue(SelectedItemsBinderProperty, items);
        }
        #endregion

        #region Access Points DependencyProperty

        /// <summary>
        /// The DependencyProperty that represents the list of selected items.
        /// </summary>
        public static readonly DependencyProperty SelectedItemsProperty =
            DependencyProperty.RegisterAttached(
                "SelectedItems",
                typeof(IList),
                typeof(SelectorBehavior),
                new FrameworkPropertyMetadata(null, OnSelectedItemsChanged));


        // If target ListBox has attached property, created SelectedItemsBinder will be added to UserData collection.
        // Detaching - call UnBind().
        private static void OnSelectedItemsChanged(DependencyObject o, DependencyPropertyChangedEventArgs value)
        {
            // The old binder is unbound first so that it stops mirroring. When the new value is
            // null, it stays stored but unbound, and unbinding it again later is harmless.
            var binder = GetSelectedItemsBinder(o);

            if (binder is not null)
            {
                binder.UnBind();
            }

            if (value.NewValue is not null)
            {
                // Both casts throw InvalidCastException when the target is not a Selector or the
                // value is not an IList.
                binder = new SelectedItemsBinder((Selector)o, (IList)value.NewValue);
                binder.Bind();

                SetSelectedItemsBinder(o, binder);
            }
        }

        /// <summary>
        /// Sets the selected items.
        /// </summary>
        /// <param name="elementName">Name of the element.</param>
        /// <param name="value">The value.</param>
        public static void SetSelectedItems(Selector elementName, IEnumerable value)
        {
            // The property is registered as IList, so SetValue throws ArgumentException for an
            // IEnumerable that is not an IList.
            elementName.SetValue(SelectedItemsProperty, value);
        }

        /// <summary>
        /// Gets the selected items.
        /// </summary>
        /// <param name="elementName">Name of the element.</param>
        /// <returns></returns>
        public static IEnumerable GetSelectedItems(Selector elementName)
        {
            return (IEnumerable)elementName.GetValue(SelectedItemsProperty);
        }

        #endregion
    }
}
