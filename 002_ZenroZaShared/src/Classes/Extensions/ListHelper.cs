/*
 * List extensions that step to the neighbour of a given element and cut a list into runs at
 * separator items.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZenroZa.Shared.Classes.Extensions
{
    public static class ListHelper
    {
        public static T Next<T>(this List<T> list, T currentItem)
        {
            // IndexOf finds the first equal item; an absent item gives -1, so Next then returns
            // the first element of a non-empty list.
            int idx = list.IndexOf(currentItem);
            var result = default(T);
            // The last item, or an empty list, gives default(T).
            if (list.Count > idx + 1) result = list[idx + 1];
            return result;
        }

        public static T Previous<T>(this List<T> list, T currentItem)
        {
            var result = default(T);
            int idx = list.IndexOf(currentItem);
            // The first item or an absent one (index 0 or -1) gives default(T).
            if (idx > 0) result = list[idx - 1];
            return result;
        }


        /// <summary>
        /// Splits a list by returning nested lists
        /// </summary>        
        public static List<T>[] Split<T>(this List<T> collection, Func<T, bool> predicate, bool removeEmptyResults = false)
        {
            var result = new List<List<T>>();
            var current = new List<T>();
            foreach (var item in collection)
            {
                // Separators are dropped and close the current run; e.g. splitting [1,0,2,0,0] at
                // zero gives [1],[2],[],[] before empty runs are removed.
                if (predicate(item))
                {
                    result.Add(current);
                    current = new List<T>();
                }
                else
                {
                    current.Add(item);
                }
            }
            // The trailing run is always added, so n separators give n+1 runs and an empty input
            // gives one empty run.
            result.Add(current);

            return (removeEmptyResults ? result.Where(l => l.Count != 0) : result).ToArray();
        }
    }
}
