using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace belvaro.Behaviors
{
  /// <summary>
  /// Behavior for allowing TreeView items to be selected
  /// with right-click. By default that's impossible because
  /// in this control right button is mapping to ContextMenu.
  /// </summary>
  public class TreeViewRightClickSelectBehavior : BehaviorBase<TreeView>
  {
    private static int _handlersCount;

    public TreeViewRightClickSelectBehavior()
    {
      HandleEmptyContextMenu = false;
    }

    /// <summary>
    /// Gets or sets value indicating whether to create empty
    /// contet menu for TreeViewItem clicked to prevent 
    /// parent invoking.
    /// </summary>
    public bool HandleEmptyContextMenu { get; set; }

    protected override void OnLoaded()
    {
      base.OnLoaded();
      // The tunneling preview event reaches the TreeView before the clicked item, so the behavior
      // runs ahead of the item's own mouse handling.
      AssociatedObject.PreviewMouseRightButtonDown += OnPreviewMouseRightButtonDown;
    }

    protected override void OnUnloaded()
    {
      base.OnUnloaded();
      AssociatedObject.PreviewMouseRightButtonDown -= OnPreviewMouseRightButtonDown;
    }

    private void OnPreviewMouseRightButtonDown(
      object sender, MouseButtonEventArgs e)
    {
      // OriginalSource is the innermost element hit, so walk up to its TreeViewItem. A click on
      // empty tree area gives null and is left alone.
      var item = VisualHelper.GetVisualParent<TreeViewItem>(
        e.OriginalSource as FrameworkElement);
      if (item != null)
      {
        // Only an item without its own menu needs the handler, which then removes itself.
        if (HandleEmptyContextMenu && item.ContextMenu == null)
        {
          item.ContextMenuOpening += OnTreeViewItemContextMenuOpening;
          _handlersCount++;
        }

        // Focusing a TreeViewItem selects it, which gives right-click its selection.
        item.Focus();
        e.Handled = true;
      }
    }

    private void OnTreeViewItemContextMenuOpening(
      object sender, ContextMenuEventArgs e)
    {
      var item = sender as TreeViewItem;
      // Marking the event handled stops it bubbling, so a parent's menu never opens for an item
      // without its own menu.
      if (item != null && item.ContextMenu == null)
      {
        item.ContextMenuOpening -= OnTreeViewItemContextMenuOpening;
        _handlersCount--;
        e.Handled = true;
      }
    }
  }
}
