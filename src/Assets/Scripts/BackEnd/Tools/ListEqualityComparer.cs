/*
 * Treats two lists as equal when they hold equal items in the same order, with a matching
 * order-sensitive hash, so Distinct can drop repeated lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Assets.Scripts.BackEnd.Tools
{
    /// <summary>
    /// Class for comparing a sequence of items
    /// </summary>
    public class ListEqualityComparer<T> : IEqualityComparer<List<T>>
    {
        public bool Equals(List<T> list1, List<T> list2)
        {
            if (list1 == list2)
                return true;
            if (list1 == null || list2 == null)
                return false;

            return Enumerable.SequenceEqual(list1, list2);
        }

        public int GetHashCode(List<T> list)
        {
            int hash = 19;

            foreach (var item in list)
            {
                // Starting at 19, each item folds in as hash * 31 + item hash; overflow wraps.
                hash = hash * 31 + item.GetHashCode();
            }
            return hash;
        }
    }
}
