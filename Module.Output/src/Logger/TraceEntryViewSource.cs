/*
 * Filters a bound list of trace entries by level and by source. Both criteria are dependency
 * properties that can be bound from the view model, and changing either one refreshes the view so
 * the filter runs again over every item.
 */
namespace Module.Output.Logger
{
    using System;
    using System.Diagnostics;
    using System.Windows;
    using System.Windows.Data;

    using Models;

    internal class TraceEntryViewSource : CollectionViewSource
    {
        public static readonly DependencyProperty OriginalSourceProperty =
            DependencyProperty.Register("OriginalSource", typeof(string), typeof(TraceEntryViewSource),
                                        new PropertyMetadata(default(string), OriginalSourceOnChanged));

        public static readonly DependencyProperty LevelProperty =
            DependencyProperty.Register("Level", typeof(TraceLevel), typeof(TraceEntryViewSource),
                                        new PropertyMetadata(TraceLevel.Off, LevelOnChanged));

        public TraceEntryViewSource()
        {
            Filter += OnFilter;
        }

        public string OriginalSource
        {
            get => (string)GetValue(OriginalSourceProperty);
            set => SetValue(OriginalSourceProperty, value);
        }

        private static void OriginalSourceOnChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // View stays null until a source is attached, so a change made earlier simply takes
            // effect at the first filter pass.
            var source = d as TraceEntryViewSource;
            var traceEntryView = source?.View;
            traceEntryView?.Refresh();
        }

        public TraceLevel Level
        {
            get => (TraceLevel)GetValue(LevelProperty);
            set => SetValue(LevelProperty, value);
        }

        private static void LevelOnChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var source = d as TraceEntryViewSource;
            var traceEntryView = source?.View;
            traceEntryView?.Refresh();
        }
        
        protected virtual void OnFilter(object sender, FilterEventArgs e)
        {
            // Items that aren't TraceEntry objects keep Accepted at its default of true, so they
            // are shown.
            if (!(e.Item is TraceEntry traceEntry))
            {
                return;
            }

            e.Accepted = EntryMatchesLevel(traceEntry) && EntryMatchesSource(traceEntry);
        }

        private bool EntryMatchesLevel(TraceEntry traceEntry)
        {
            // Off, the default, means no level filter. Otherwise the enum order Error < Warning <
            // Info < Verbose applies, so Warning shows errors and warnings.
            if (Level == TraceLevel.Off)
            {
                return true;
            }
            return traceEntry.TraceLevel <= Level;
        }

        private bool EntryMatchesSource(TraceEntry traceEntry)
        {
            // An empty value or the view model's ALL entry shows every source. Otherwise the match
            // is an exact, case-sensitive comparison.
            if (string.IsNullOrEmpty(OriginalSource) || OriginalSource == "ALL")
            {
                return true;
            }
            return string.Equals(traceEntry.Source, OriginalSource);
        }
    }
}
