// Stand-in for Microsoft.Xaml.Behaviors.Behavior<T> (package Microsoft.Xaml.Behaviors.Wpf, not
// served here), with only the members Pilot.Controls.Interactivity uses.
using System;
using System.Windows;

namespace Microsoft.Xaml.Behaviors
{
    /// <summary>
    /// Behavior attached to an object of type T: Attach calls OnAttached, Detach calls OnDetaching.
    /// </summary>
    public abstract class Behavior<T> : DependencyObject where T : DependencyObject
    {
        public T AssociatedObject { get; private set; }

        public void Attach(DependencyObject dependencyObject)
        {
            if (AssociatedObject != null)
                throw new InvalidOperationException("The behavior is already attached.");
            AssociatedObject = (T)dependencyObject;
            OnAttached();
        }

        public void Detach()
        {
            OnDetaching();
            AssociatedObject = null;
        }

        protected virtual void OnAttached()
        {
        }

        protected virtual void OnDetaching()
        {
        }
    }
}
