/*
 * Output settings view with two constructors: the parameterless one passes null, so its
 * DataContext stays null until it is set elsewhere. MEF creates a new instance for each import.
 */
using System.ComponentModel.Composition;
using Catel.MVVM;

namespace Module.Output.Settings
{
    [ViewModel(typeof(SettingsViewModel))]
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class SettingsView
    {
        public SettingsView()
                : this(null)
        {
        }

        public SettingsView(SettingsViewModel viewModel)
        {
            DataContext = viewModel;

            InitializeComponent();

        }
    }
}
