/*
 * Tells whether an item is a WPF new-item placeholder, either because it is the
 * CollectionView.NewItemPlaceholder object or because its ToString text matches one of the two
 * constants.
 */
using System;
using System.Windows.Data;

namespace belvaro;

public class NewItemPlaceholderHelper
{
    public const string CollectionView_NewItemPlaceholder = "{NewItemPlaceholder}";
    public const string DataGrid_NewItemPlaceholder = "{DataGrid.NewItemPlaceholder}";

    public static bool IsNewItemPlaceholder(object item)
    {
        // Null is rejected, so callers such as ListHelper filter out nulls before calling.
        if (item is null)
            throw new ArgumentNullException(nameof(item));

        return item == CollectionView.NewItemPlaceholder
               || item.ToString() == CollectionView_NewItemPlaceholder
               || item.ToString() == DataGrid_NewItemPlaceholder;
    }
}
