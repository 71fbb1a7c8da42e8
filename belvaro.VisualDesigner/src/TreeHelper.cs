using System;
using System.Collections.Generic;

namespace belvaro.VisualDesigner
{
    public static class TreeHelper
    {
        /// <summary>
        /// Enumerates through any recursive tree structure (depth)
        /// </summary>
        /// <param name="item"></param>
        /// <param name="next"></param>
        /// <returns></returns>
        public static IEnumerable<T> Flatten<T>(T item, Func<T, IEnumerable<T>> next)
        {
            yield return item;
            foreach (var child in next(item))
                foreach (var childOrSub in Flatten(child, next))
                    yield return childOrSub;
        }
    }
}
