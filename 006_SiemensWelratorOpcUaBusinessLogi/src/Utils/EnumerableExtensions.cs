using System;
using System.Collections.Generic;
using System.Linq;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Utils
{
    /// <summary>
    /// helpers on sequences used while writing the data blocks
    /// </summary>
    internal static class EnumerableExtensions
    {
        /// <summary>
        /// runs the action for each item (on a copy, so the action may change the source)
        /// </summary>
        public static void ForEach<T>(this IEnumerable<T> items, Action<T> action)
        {
            foreach (T item in items.ToList())
            {
                action(item);
            }
        }
    }
}
