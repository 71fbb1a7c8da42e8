using System.Windows;
using System.Windows.Input;

namespace belvaro.Behaviors
{
    /// <summary>
    /// Adds the ability to listen/interact to keyboard events
    /// and execute commands based on those inputs.
    /// </summary>
    public class KeyPressToCommand
        : CommandBehaviorBase<FrameworkElement>
    {
        /// <summary>
        /// Defaults to Return.
        /// </summary>
        public static readonly DependencyProperty KeyProperty = DependencyProperty.Register(
            nameof(Key),
            typeof(Key),
            typeof(KeyPressToCommand),
            new PropertyMetadata(Key.Return));

        /// <summary>
        /// The match is exact, so with None any held modifier stops the command. With Control,
        /// Ctrl+Shift does not match.
        /// </summary>
        public static readonly DependencyProperty ModifiersProperty = DependencyProperty.Register(
            nameof(Modifiers),
            typeof(ModifierKeys),
            typeof(KeyPressToCommand),
            new PropertyMetadata(ModifierKeys.None));

        public Key Key
        {
            get => (Key)GetValue(KeyProperty);
            set => SetValue(KeyProperty, value);
        }

        /// <summary>
        /// Whether the keypress is accompanied by
        /// a keyboard modifier key (Ctrl, Alt, Shft, others).
        /// </summary>
        public ModifierKeys Modifiers
        {
            get => (ModifierKeys)GetValue(ModifiersProperty);
            set => SetValue(ModifiersProperty, value);
        }

        /// <summary>
        /// On behavior (source control) loaded.
        /// </summary>
        protected override void OnLoaded()
        {
            // The subscription is paired with the removal in OnUnloaded, so reloading adds the
            // handler once again rather than twice.
            base.OnLoaded();

            // listen to key up events of the associated control
            AssociatedObject.KeyUp += OnKeyUp;
        }

        /// <summary>
        /// On behavior (source control) unloaded.
        /// </summary>
        protected override void OnUnloaded()
        {
            AssociatedObject.KeyUp -= OnKeyUp;

            base.OnUnloaded();
        }

        /// <summary>
        /// When associated control gets notified that
        /// a key has been released (finger up from key).
        /// Executes a specific command.
        /// </summary>
        private void OnKeyUp(object sender, KeyEventArgs e)
        {
            // Keyboard.Modifiers is read at release time, so the modifier must still be held when
            // the key goes up.
            if (e.Key == Key && Keyboard.Modifiers == Modifiers)
            {
                if (CanExecuteCommand())
                {
                    ExecuteCommand();
                    // The event is marked handled only when the command ran. Otherwise it keeps
                    // routing.
                    e.Handled = true;
                }
            }
        }
    }
}
