using System.Collections.Specialized;
using System.ComponentModel.Composition;
using System.Windows;
using Catel.MVVM;
using Pilot.Shell.Infrastructure.Mvvm;

namespace Module.Output.Logger
{
    ///<summary>
    /// Логика взаимодействия для LoggerView.xaml
    /// </summary>
    [ViewModel(typeof(LoggerViewModel))]
    [Export]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public partial class LoggerView : ToolView
    {
        /// <summary>
        /// The view is shared, so one instance serves every request for the panel.
        /// </summary>
        public LoggerView()
        {
            InitializeComponent();
            DataContextChanged += OnDataContextChanged;
        }

        /// <summary>
        /// The view model comes in as the DataContext: its Copy binding joins the view's, and while
        /// IsAutoScroll is on the list scrolls to each entry as it arrives.
        /// </summary>
        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (e.NewValue is LoggerViewModel viewModel)
            {
                CommandBindings.AddRange(viewModel.CommandBindings);
                viewModel.TraceEntryCollection.CollectionChanged += (s, args) =>
                {
                    if (viewModel.IsAutoScroll && args.Action == NotifyCollectionChangedAction.Add)
                        Entries.ScrollIntoView(args.NewItems[0]);
                };
            }
        }
    }
}
