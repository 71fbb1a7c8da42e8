// Stand-in for the Catel MVVM framework (not served here), with only the members Module.Output
// uses.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;

namespace Catel.IoC
{
    /// <summary>
    /// The services the host registers and view models ask for.
    /// </summary>
    public class ServiceLocator
    {
        private readonly Dictionary<Type, object> _services = new Dictionary<Type, object>();

        public static ServiceLocator Default { get; } = new ServiceLocator();

        public void RegisterInstance<T>(T instance) => _services[typeof(T)] = instance;

        public T ResolveType<T>() => _services.TryGetValue(typeof(T), out var service) ? (T)service : default(T);
    }
}

namespace Catel.MVVM
{
    /// <summary>
    /// Base of the view models: property change notification, the dispatcher it was made on, its
    /// services, and the Initialize, Save and Close steps its host runs.
    /// </summary>
    public abstract class ViewModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public virtual string Title => GetType().Name;

        protected Dispatcher Dispatcher { get; } = Application.Current?.Dispatcher ?? Dispatcher.CurrentDispatcher;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        protected T GetService<T>() => IoC.ServiceLocator.Default.ResolveType<T>();

        protected virtual void Initialize()
        {
        }

        protected virtual bool Save(bool force) => true;

        protected virtual void Close(bool? result)
        {
        }

        /// <summary>
        /// The entry points of its host: the view runs initialize when it is loaded and close when
        /// it is unloaded, a settings dialog runs save.
        /// </summary>
        public void InitializeViewModel() => Initialize();

        public bool SaveViewModel() => Save(false);

        public void CloseViewModel(bool? result) => Close(result);
    }

    public class Command : ICommand
    {
        private readonly Action _execute;
        private readonly Func<bool> _canExecute;

        public Command(Action execute, Func<bool> canExecute = null)
        {
            _execute = execute;
            _canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged
        {
            add => CommandManager.RequerySuggested += value;
            remove => CommandManager.RequerySuggested -= value;
        }

        public bool CanExecute(object parameter) => _canExecute == null || _canExecute();

        public void Execute(object parameter) => _execute();
    }

    public class Command<T> : ICommand
    {
        private readonly Action<T> _execute;
        private readonly Func<T, bool> _canExecute;

        public Command(Action<T> execute, Func<T, bool> canExecute = null)
        {
            _execute = execute;
            _canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged
        {
            add => CommandManager.RequerySuggested += value;
            remove => CommandManager.RequerySuggested -= value;
        }

        public bool CanExecute(object parameter) => _canExecute == null || _canExecute((T)parameter);

        public void Execute(object parameter) => _execute((T)parameter);
    }

    /// <summary>
    /// Names the view of a view model.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ViewAttribute : Attribute
    {
        public ViewAttribute(Type viewType) => ViewType = viewType;

        public Type ViewType { get; }
    }

    /// <summary>
    /// Names the view model of a view.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ViewModelAttribute : Attribute
    {
        public ViewModelAttribute(Type viewModelType) => ViewModelType = viewModelType;

        public Type ViewModelType { get; }
    }
}

namespace Catel.Logging
{
    public enum LogEvent
    {
        Debug,
        Info,
        Warning,
        Error
    }

    public class LogMessageEventArgs : EventArgs
    {
        public LogMessageEventArgs(LogEvent logEvent, string message, DateTime time)
        {
            LogEvent = logEvent;
            Message = message;
            Time = time;
        }

        public LogEvent LogEvent { get; }

        public string Message { get; }

        public DateTime Time { get; }
    }

    /// <summary>
    /// A named listener that raises LogMessage for each message logged.
    /// </summary>
    public interface ILogListener
    {
        string Name { get; }

        event EventHandler<LogMessageEventArgs> LogMessage;
    }
}

namespace Catel.Services
{
    /// <summary>
    /// A save-file dialog: DetermineFile shows it and tells whether a file was chosen.
    /// </summary>
    public interface ISaveFileService
    {
        string Title { get; set; }
        bool AddExtension { get; set; }
        string Filter { get; set; }
        string FileName { get; set; }
        bool DetermineFile();
    }
}
