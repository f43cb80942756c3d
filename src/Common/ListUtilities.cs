using System;
using System.Collections.Generic;

namespace Obrotro.Console.Common
{
    public static class ListUtilities
    {
        #region Methods

        public static void AddRange<T>(ICollection<T> target, IEnumerable<T> items)
        {
            foreach (T item in items)
            {
                target.Add(item);
            }
        }

        /// <summary>
        /// Gives a new set of its own with the same items and comparer.
        /// </summary>
        public static HashSet<T> DeepClone<T>(HashSet<T> source)
        {
            return new HashSet<T>(source, source.Comparer);
        }

        /// <summary>
        /// Joins the values as "a, b"; no values give an empty string.
        /// </summary>
        public static string ValuesAsString<T>(IEnumerable<T> values)
        {
            return String.Join(", ", values);
        }

        #endregion
    }
}
