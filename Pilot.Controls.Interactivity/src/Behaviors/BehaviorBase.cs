using System.Windows;
using Microsoft.Xaml.Behaviors;

namespace belvaro.Behaviors
{
    /// <summary>
    /// A behavior whose set-up follows the associated element: OnLoaded runs when it is loaded (or
    /// at once when it already is), OnUnloaded when it is unloaded or the behavior is detached.
    /// </summary>
    public abstract class BehaviorBase<T> : Behavior<T> where T : FrameworkElement
    {
        private bool _isSetUp;

        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.Loaded += OnAssociatedObjectLoaded;
            AssociatedObject.Unloaded += OnAssociatedObjectUnloaded;
            if (AssociatedObject.IsLoaded)
                SetUp();
        }

        protected override void OnDetaching()
        {
            AssociatedObject.Loaded -= OnAssociatedObjectLoaded;
            AssociatedObject.Unloaded -= OnAssociatedObjectUnloaded;
            CleanUp();
            base.OnDetaching();
        }

        protected virtual void OnLoaded()
        {
        }

        protected virtual void OnUnloaded()
        {
        }

        private void OnAssociatedObjectLoaded(object sender, RoutedEventArgs e) => SetUp();

        private void OnAssociatedObjectUnloaded(object sender, RoutedEventArgs e) => CleanUp();

        private void SetUp()
        {
            if (_isSetUp)
                return;
            _isSetUp = true;
            OnLoaded();
        }

        private void CleanUp()
        {
            if (!_isSetUp)
                return;
            _isSetUp = false;
            OnUnloaded();
        }
    }
}
