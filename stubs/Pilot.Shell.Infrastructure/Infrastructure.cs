// Stand-in for the engineering tool's shell (Pilot.Shell.Infrastructure), the host program that
// loads the modules; it is not in this repository. Only the types Module.Output uses.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

namespace Pilot.Shell.Infrastructure
{
    /// <summary>
    /// The output window of the shell.
    /// </summary>
    public interface IOutputWindow
    {
        void Clear();
    }

    /// <summary>
    /// A window that shows the shell's messages.
    /// </summary>
    public interface IMessageWindow
    {
    }

    public static class PilotEnvironment
    {
        /// <summary>
        /// Whether the shell runs as the Pilot engineering tool; this stand-in always does.
        /// </summary>
        public static bool IsPilot() => true;
    }

    public static class DispatcherExtensions
    {
        /// <summary>
        /// Runs action at once on the dispatcher's thread, or queues it there from another thread.
        /// </summary>
        public static void BeginInvokeIfRequired(this Dispatcher dispatcher, Action action)
        {
            if (dispatcher.CheckAccess())
                action();
            else
                dispatcher.BeginInvoke(action);
        }
    }

    /// <summary>
    /// A command binding whose handlers take the command parameter as T.
    /// </summary>
    public class ViewModelCommandBinding<T> : CommandBinding
    {
        public ViewModelCommandBinding(ICommand command, Action<T> execute, Func<T, bool> canExecute)
            : base(command, (s, e) => execute((T)e.Parameter), (s, e) => e.CanExecute = canExecute((T)e.Parameter))
        {
        }
    }
}

namespace Pilot.Shell.Infrastructure.Mvvm
{
    public enum ToolSide
    {
        Left,
        Right,
        Bottom
    }

    /// <summary>
    /// Base of the views the shell docks as tool windows: it initializes its view model when it is
    /// loaded and closes it when it is unloaded.
    /// </summary>
    public class ToolView : UserControl
    {
        public ToolView()
        {
            Loaded += (s, e) => (DataContext as Catel.MVVM.ViewModelBase)?.InitializeViewModel();
            Unloaded += (s, e) => (DataContext as Catel.MVVM.ViewModelBase)?.CloseViewModel(null);
        }
    }
}

namespace Pilot.Shell.Infrastructure.Services
{
    using Pilot.Shell.Infrastructure.Mvvm;

    public interface IWorkspaceManager
    {
        /// <summary>
        /// Shows the tool window of TViewModel on the given side, under key.
        /// </summary>
        void ShowTool<TViewModel>(ToolSide side, string key);
    }

    public interface IRibbonService
    {
        void AddRibbonItem(FrameworkElement item, object owner);
    }
}

namespace Pilot.Shell.Infrastructure.Settings
{
    /// <summary>
    /// A page of the shell's settings window.
    /// </summary>
    public interface ISettingsViewModel
    {
        string Title { get; }
        bool NeedRestart { get; }
    }
}

namespace Pilot.Shell.Infrastructure.Modules
{
    /// <summary>
    /// Base of the modules the shell loads: OnInitialized runs once the shell has composed the
    /// module, and GetService gives the shell's services.
    /// </summary>
    public abstract class ModuleBase
    {
        protected ModuleBase(string name)
        {
            ModuleName = name;
        }

        public string ModuleName { get; }

        public void Initialize() => OnInitialized();

        protected virtual void OnInitialized()
        {
        }

        protected T GetService<T>() => Catel.IoC.ServiceLocator.Default.ResolveType<T>();
    }
}
