/*
 * Brings two lists into agreement in place according to a ListSyncMode, with a generic and a
 * non-generic form that share the same logic. Each call walks a snapshot of the distinct items
 * from both lists and skips nulls and new-item placeholders, which are neither added nor removed.
 * Every other item is added to or removed from one or both lists, depending on the mode.
 * Membership is tested with each list's own Contains, so equality follows that list's comparison.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace belvaro;

public static class ListHelper
{
    public static void SyncTwoList<T>(IList<T> listA, IList<T> listB, ListSyncMode mode)
    {
        if (listA is null)
            throw new ArgumentNullException(nameof(listA));

        if (listB is null)
            throw new ArgumentNullException(nameof(listB));

        // The union is copied with ToList before the loop because the loop changes the lists, and
        // List<T> enumeration throws once its list changes. Example for First with A={1,2} and
        // B={2,3}: 1 is removed from A, 2 stays, 3 is added, so A becomes {2,3}.
        foreach (var item in listA.Union(listB).ToList()) {
            if (item is null)
                continue;

            if (NewItemPlaceholderHelper.IsNewItemPlaceholder(item))
                continue;

            switch (mode) {
                // First makes listA gain every item of listB and drop items listB lacks, and
                // leaves listB as it is; Second does the same in the other direction.
                case ListSyncMode.First:
                    if (listA.Contains(item) is false)
                        listA.Add(item);

                    if (listB.Contains(item) is false)
                        listA.Remove(item);

                    break;

                case ListSyncMode.Second:
                    if (listB.Contains(item) is false)
                        listB.Add(item);

                    if (listA.Contains(item) is false)
                        listB.Remove(item);

                    break;

                // Union gives each list every item of the other; Distinct instead removes from
                // each list the items the other lacks, so only the common items remain.
                case ListSyncMode.Union:
                    if (listA.Contains(item) is false)
                        listA.Add(item);

                    if (listB.Contains(item) is false)
                        listB.Add(item);

                    break;

                case ListSyncMode.Distinct:
                    if (listA.Contains(item) is false)
                        listB.Remove(item);

                    if (listB.Contains(item) is false)
                        listA.Remove(item);

                    break;
            }
        }
    }

    public static void SyncTwoList(IList listA, IList listB, ListSyncMode mode)
    {
        if (listA is null)
            throw new ArgumentNullException(nameof(listA));

        if (listB is null)
            throw new ArgumentNullException(nameof(listB));

        // This is the same walk as the generic overload; Cast<object> lets Union compare the items
        // by object equality.
        foreach (var item in listA.Cast<object>().Union(listB.Cast<object>()).ToList()) {
            if (item is null)
                continue;

            if (NewItemPlaceholderHelper.IsNewItemPlaceholder(item))
                continue;

            switch (mode) {
                case ListSyncMode.First:
                    if (listA.Contains(item) is false)
                        listA.Add(item);

                    if (listB.Contains(item) is false)
                        listA.Remove(item);

                    break;

                case ListSyncMode.Second:
                    if (listB.Contains(item) is false)
                        listB.Add(item);

                    if (listA.Contains(item) is false)
                        listB.Remove(item);

                    break;

                case ListSyncMode.Union:
                    if (listA.Contains(item) is false)
                        listA.Add(item);

                    if (listB.Contains(item) is false)
                        listB.Add(item);

                    break;

                case ListSyncMode.Distinct:
                    if (listA.Contains(item) is false)
                        listB.Remove(item);

                    if (listB.Contains(item) is false)
                        listA.Remove(item);

                    break;
            }
        }
    }
}
