/*
 * Keeps a bindable SelectedItem in step with a TreeView's selection in both directions. While the
 * tree is loaded, each change of its selection is copied into SelectedItem. A value set from
 * outside instead marks the matching item container as selected. The IsItemChanging flag, set
 * around the copy, stops the change callback from pushing the tree's own value back into it.
 */
using System.Windows;
using System.Windows.Controls;

namespace belvaro.Behaviors
{
    
    public class TreeViewBindableSelectedItemBehavior : BehaviorBase<TreeView>
    {

        #region SelectedItem Property

        public object SelectedItem
        {
            // ReSharper disable once ArrangeAccessorOwnerBody
            get { return this.GetValue(SelectedItemProperty); }
            set { this.SetValue(SelectedItemProperty, value); }
        }

        /// <summary>
        /// BindsTwoWayByDefault lets a plain binding in markup write the tree's selection back to
        /// its source.
        /// </summary>
        public static readonly DependencyProperty SelectedItemProperty =
            DependencyProperty.Register(
                "SelectedItem",
                typeof(object),
                typeof(TreeViewBindableSelectedItemBehavior),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnSelectedItemChanged));

        private static void OnSelectedItemChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is TreeViewBindableSelectedItemBehavior behavior)
            {
                // A change that came from the tree itself is skipped, since that item is already
                // selected.
                if (!behavior.IsItemChanging)
                {
                    if (e.NewValue is not null)
                    {
                        var item = behavior.AssociatedObject.ContainerFromItem(e.NewValue);
                    
                        // If no container is found for the value, the tree's selection stays as it
                        // is, though the property keeps the new value.
                        if (item is not null)
                            item.SetValue(TreeViewItem.IsSelectedProperty, true);
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Indicates that current item selection is in process.
        /// Used to prevent possible StackOverflowException.
        /// </summary>
        protected bool IsItemChanging { get; set; }

        #region Override BehaviorBase implementations
        protected override void OnLoaded()
        {
            base.OnLoaded();
            // The handler is attached on load and detached on unload, so SelectedItem only follows
            // the tree while it is loaded.
            this.AssociatedObject.SelectedItemChanged += OnTreeViewSelectedItemChanged;
        }

        protected override void OnUnloaded()
        {
            base.OnUnloaded();
            this.AssociatedObject.SelectedItemChanged -= OnTreeViewSelectedItemChanged;
        }
        #endregion

        private void OnTreeViewSelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            this.IsItemChanging = true;
            this.SelectedItem = e.NewValue;
            this.IsItemChanging = false;
        }
    }
}
