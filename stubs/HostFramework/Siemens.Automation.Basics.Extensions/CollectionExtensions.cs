// Part of the stand-in for the host framework.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Siemens.Automation.Basics.Extensions
{
    public static class CollectionExtensions
    {
        public static object[] ToObjectArray<T>(this IEnumerable<T> sequence)
        {
            return sequence?.Cast<object>().ToArray() ?? new object[0];
        }

        /// <summary>Calls the action for every element of type T, in order.</summary>
        public static void ForEach<T>(this IEnumerable sequence, Action<T> action)
        {
            foreach (T item in sequence.OfType<T>().ToList())
            {
                action(item);
            }
        }

        /// <summary>True when both arrays hold the same values in the same order.</summary>
        public static bool Equal(this uint[] first, uint[] second)
        {
            return first != null && second != null && first.SequenceEqual(second);
        }

        /// <summary>True when both paths hold the same values in the same order.</summary>
        public static bool Equal(this uint[] first, System.Collections.Generic.IReadOnlyList<uint> second)
        {
            return first != null && second != null && first.SequenceEqual(second);
        }
    }
}
