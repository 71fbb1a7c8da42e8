using System.ComponentModel.Composition;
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
        }
    }
}
