using System.Windows;
using System.Windows.Input;

namespace belvaro.Behaviors
{
    /// <summary>
    /// A behavior that executes Command with CommandParameter.
    /// </summary>
    public abstract class CommandBehaviorBase<T> : BehaviorBase<T> where T : FrameworkElement
    {
        /// <summary>
        /// Static per closed type T, so each T registers its own property under its own owner type.
        /// </summary>
        public static readonly DependencyProperty CommandProperty = DependencyProperty.Register(
            nameof(Command), typeof(ICommand), typeof(CommandBehaviorBase<T>), new PropertyMetadata(null));

        public static readonly DependencyProperty CommandParameterProperty = DependencyProperty.Register(
            nameof(CommandParameter), typeof(object), typeof(CommandBehaviorBase<T>), new PropertyMetadata(null));

        public ICommand Command
        {
            get => (ICommand)GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }

        public object CommandParameter
        {
            get => GetValue(CommandParameterProperty);
            set => SetValue(CommandParameterProperty, value);
        }

        protected bool CanExecuteCommand()
        {
            // A null Command counts as not executable.
            return Command != null && Command.CanExecute(CommandParameter);
        }

        protected void ExecuteCommand()
        {
            // Does no null or CanExecute check, so call CanExecuteCommand first.
            Command.Execute(CommandParameter);
        }
    }
}
