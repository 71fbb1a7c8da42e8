/*
 * Observable list of trace entries that stays near a size limit by dropping the oldest entries in
 * blocks of 100.
 */
namespace Module.Output.Logger
{
    using System;
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using System.ComponentModel;

    using Models;

    [Serializable]
    public class TraceEntryCollection : ObservableCollection<TraceEntry>
    {
        public TraceEntryCollection(int maxCount = 1000)
        {
            MaxEntryCount = maxCount;
        }

        private const string CountString = "Count";
        private const string IndexerName = "Item[]";

        public int MaxEntryCount { get; set; }

        protected override void InsertItem(int index, TraceEntry item)
        {
            base.InsertItem(index, item);
            // Example with limit 1000: adding item 1101 removes the first 100, leaving 1001, so
            // the count moves between 1001 and 1101. A limit of 0 or less turns trimming off.
            if (MaxEntryCount > 0 && Count > MaxEntryCount + 100)
            {
                FastRemoveRange(0, 100);
            }
        }

        private void FastRemoveRange(int index, int count)
        {
            // Removes from the inner list directly, so no per-item events fire. One Reset plus the
            // Count and indexer notices then make bindings reload.
            for (int i = index; i < count; i++)
            {
                Items.RemoveAt(0); 
            }
            OnPropertyChanged(new PropertyChangedEventArgs(CountString));
            OnPropertyChanged(new PropertyChangedEventArgs(IndexerName));
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }
    }
}
