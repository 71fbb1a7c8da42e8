using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace belvaro.Behaviors
{
    /// <summary>
    /// Provides access to style groups, based on <see cref="CollectionViewGroup"/>.
    /// </summary>
    public interface IGroupStyleSelector
    {
        /// <summary>
        /// Selects <see cref="GroupStyle"/> depending on a <see cref="CollectionViewGroup"/>.
        /// </summary>
        GroupStyle SelectStyle(CollectionViewGroup group, int level, DependencyObject container);
    }
}
