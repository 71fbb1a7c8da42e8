/*
 * Keeps a view-model list bound to SelectedItems in step with the selection of a MultiSelector,
 * such as a DataGrid, or a ListBox, in both directions. If the view-model list raises collection
 * notifications, each change is replayed onto the control's own SelectedItems. Selection changes
 * in the control are written into the view-model list, filtered by that list's element type. The
 * shared IsSelectionChangedInProgress flag stops each direction from echoing its writes back
 * through the other. The list subscription is made when SelectedItems changes and renewed on load,
 * while the control's SelectionChanged is hooked only between OnLoaded and OnUnloaded.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Microsoft.Xaml.Behaviors;

namespace belvaro.Behaviors
{
    public class MultiSelectBehavior : BehaviorBase<Selector>
    {
        /// <summary>
        /// Holds the view-model list; any IList works, but only one that implements
        /// INotifyCollectionChanged pushes its later changes to the control.
        /// </summary>
        public static readonly DependencyProperty SelectedItemsProperty =
            DependencyProperty.Register("SelectedItems", typeof(IList), typeof(MultiSelectBehavior), new FrameworkPropertyMetadata(null, SelectedItemsPropertyChanged));

        public IList SelectedItems
        {
            get => (IList)GetValue(SelectedItemsProperty);
            set => SetValue(SelectedItemsProperty, value);
        }

        /// <summary>
        /// Moves the collection subscription from the old value to the new one and records the new
        /// list's element type for filtering.
        /// </summary>
        private static void SelectedItemsPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            MultiSelectBehavior multiSelect = (MultiSelectBehavior)d;

            INotifyCollectionChanged oldCollection = e.OldValue as INotifyCollectionChanged;
            if (oldCollection != null)
            {
                oldCollection.CollectionChanged -= multiSelect.OnViewModelCollectionChanged;
            }

            IList newCollection = e.NewValue as IList;
            if (newCollection != null)
            {
                // ItemType is refreshed only when the new value is a list; a null value leaves the
                // previous ItemType in place.
                multiSelect.ItemType = ResolveItemType(newCollection);
            }
            INotifyCollectionChanged newNotifyingCollection = e.NewValue as INotifyCollectionChanged;
            if (newNotifyingCollection != null)
            {
                newNotifyingCollection.CollectionChanged += multiSelect.OnViewModelCollectionChanged;
            }
        }
        /// <summary>
        /// Replays a view-model change onto the control's selection, so that adding an item to the
        /// bound list selects the matching row.
        /// </summary>
        private void OnViewModelCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsSelectionChangedInProgress)
            {
                return;
            }
            // Adding to the control's SelectedItems raises SelectionChanged, and the flag makes
            // OnSelectorSelectionChanged ignore that echo instead of writing the items back into
            // the list that is notifying.
            IsSelectionChangedInProgress = true;
            try
            {
                IList selectedItems = SelectorSelectedItems;

                if (selectedItems.IsReadOnly)
                {
                    // The throw still passes through the finally below, so the flag is cleared.
                    throw new ReadOnlyException("Collection is readonly!");
                }
                switch (e.Action)
                {
                    case (NotifyCollectionChangedAction.Add):
                        foreach (var item in e.NewItems)
                        {
                            selectedItems.Add(item);
                        }
                        break;
                    // A move is replayed as a remove followed by an add, so the item stays
                    // selected; only its place in the view-model list changed.
                    case (NotifyCollectionChangedAction.Move):
                        foreach (var item in e.OldItems)
                        {
                            selectedItems.Remove(item);
                        }
                        foreach (var item in e.NewItems)
                        {
                            selectedItems.Add(item);
                        }
                        break;
                    case (NotifyCollectionChangedAction.Remove):
                        foreach (var item in e.OldItems)
                        {
                            selectedItems.Remove(item);
                        }

                        break;

                    // A reset event carries no items, so the selection is rebuilt from the whole
                    // sender list, which must therefore be an IList.
                    case (NotifyCollectionChangedAction.Reset):
                        selectedItems.Clear();
                        foreach (var item in (IList)sender)
                        {
                            selectedItems.Add(item);
                        }

                        break;
                }
            }
            finally
            {
                IsSelectionChangedInProgress = false;
            }
        }

        /// <summary>
        /// Null means no type filter, as for an ArrayList, whose type is neither generic nor an
        /// array.
        /// </summary>
        protected Type ItemType { get; set; }
        /// <summary>
        /// Resolved on each read from AssociatedObject, so it throws ArgumentNullException before
        /// the behavior is attached and InvalidOperationException for an unsupported selector.
        /// </summary>
        protected IList SelectorSelectedItems { get => GetSelectorSelectedItems(AssociatedObject); }
        protected bool IsSelectionChangedInProgress { get; set; }
        readonly SelectionChangedMonitor _monitor = new SelectionChangedMonitor();

        protected override void OnLoaded()
        {
            base.OnLoaded();

            AssociatedObject.SelectionChanged += OnSelectorSelectionChanged;

            // OnUnloaded lets go of the view-model list, so a control loaded again takes it back.
            if (SelectedItems is INotifyCollectionChanged collection)
            {
                // Removing the handler first keeps it subscribed only once, because
                // SelectedItemsPropertyChanged may already have attached it before the control
                // loaded.
                collection.CollectionChanged -= OnViewModelCollectionChanged;
                collection.CollectionChanged += OnViewModelCollectionChanged;
            }

            if (SelectedItems != null)
            {
                // The sync changes the control's selection, and the flag keeps the resulting
                // SelectionChanged events from being copied back into SelectedItems.
                IsSelectionChangedInProgress = true;
                ListHelper.SyncTwoList(SelectorSelectedItems, SelectedItems, ListSyncMode.Second);
                IsSelectionChangedInProgress = false;
            }
        }

        protected override void OnUnloaded()
        {
            base.OnUnloaded();

            AssociatedObject.SelectionChanged -= OnSelectorSelectionChanged;

            INotifyCollectionChanged collection = SelectedItems as INotifyCollectionChanged;
            if (collection != null)
            {
                collection.CollectionChanged -= OnViewModelCollectionChanged;
            }
        }

        private void OnSelectorSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectionChanged is a routed event, so a nested selector inside an item template,
            // such as a ComboBox, would otherwise have its selection copied into this list.
            if (e.OriginalSource != AssociatedObject)
            {
                return;
            }

            if (SelectedItems == null)
            {
                return;
            }

            if (IsSelectionChangedInProgress)
            {
                return;
            }

            IsSelectionChangedInProgress = true;

            if (e.RemovedItems != null)
            {
                foreach (var item in e.RemovedItems)
                {
                    SelectedItems.Remove(item);
                }
            }

            if (e.AddedItems != null)
            {
                foreach (var item in e.AddedItems)
                {
                    // Null entries and the placeholder for a grid's new-item row are never copied
                    // into the view-model list.
                    if (item != null && !NewItemPlaceholderHelper.IsNewItemPlaceholder(item))
                    {
                        // With a List<Person> bound, only Person instances are added; other
                        // selected objects are skipped.
                        if (ItemType == null || ItemType.IsInstanceOfType(item))
                        {
                            SelectedItems.Add(item);
                        }
                    }
                }
            }

            IsSelectionChangedInProgress = false;
        }

        protected IDisposable BlockReentrancy()
        {
            _monitor.Enter();
            return _monitor;
        }

        [Serializable]
        class SelectionChangedMonitor : IDisposable
        {
            private bool _inProgress;

            public void Enter() { _inProgress = true; }

            public bool InProgress { get { return _inProgress; } }

            public void Dispose() { _inProgress = false; }
        }
        /// <summary>
        /// For List&lt;Person&gt; or ObservableCollection&lt;Person&gt; this gives Person, and for
        /// Person[] the array element type. A non-generic subclass of a generic list, or an
        /// ArrayList, gives null and so disables filtering.
        /// </summary>
        static Type ResolveItemType(IList list)
        {
            if (list == null)
                throw new ArgumentNullException(nameof(list));

            var listType = list.GetType();

            return listType.IsGenericType
                ? listType.GetGenericArguments().FirstOrDefault()
                : listType.GetElementType();
        }
        /// <summary>
        /// Only MultiSelector and ListBox expose a SelectedItems list; any other Selector, such as
        /// a ComboBox, makes this throw.
        /// </summary>
        public static IList GetSelectorSelectedItems(Selector selector)
        {
            if (selector is null)
                throw new ArgumentNullException(nameof(selector));

            if (selector is MultiSelector multiSelector)
                return multiSelector.SelectedItems;

            if (selector is ListBox listBox)
                return listBox.SelectedItems;

            throw new InvalidOperationException("Target object has no SelectedItems property to bind.");
        }
    }
}
