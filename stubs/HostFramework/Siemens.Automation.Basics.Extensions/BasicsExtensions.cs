// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;

namespace Siemens.Automation.Basics.Extensions
{
    public static class BasicsExtensions
    {
        /// <summary>The service of type T of an object that is a service provider; null otherwise.</summary>
        public static T GetService<T>(this object serviceProvider) where T : class
        {
            return (serviceProvider as IServiceProvider)?.GetService(typeof(T)) as T;
        }

        /// <summary>A copy of the array with the item added at the end.</summary>
        public static T[] Append<T>(this T[] items, T item)
        {
            var result = new T[items.Length + 1];
            items.CopyTo(result, 0);
            result[items.Length] = item;
            return result;
        }

        public static bool TryGetService<T>(this object serviceProvider, out T service) where T : class
        {
            service = ServiceProviderHelper.AccessService<T>(serviceProvider);
            return service != null;
        }

        /// <summary>The object cast to T; default(T) when it is none.</summary>
        public static T As<T>(this object value) => value is T typed ? typed : default(T);

        public static void ForEach<T>(this IEnumerable<T> items, Action<T> action)
        {
            foreach (T item in items)
            {
                action(item);
            }
        }
    }
}
