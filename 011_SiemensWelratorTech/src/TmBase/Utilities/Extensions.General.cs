/*
 * Small general helpers on the partial Extensions class. They filter out nulls, merge and trim
 * dictionaries, fetch a service for a single command object, traverse a tree lazily depth-first,
 * load DLC services through a working context, and join strings.
 */
namespace Siemens.Welrator.Tech.TmBase.Utilities
{
    using Siemens.Automation.Basics;
    using Siemens.Automation.CommonServices;
    using Siemens.Automation.ObjectFrame;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;

    public static partial class Extensions
    {
        #region inttools extensions

        internal static IEnumerable<T> WhereNotNull<T>(this IEnumerable<T> self) where T : class
        {
            // Lazy: the filter runs again each time the result is enumerated.
            return self.Where(item => item != null);
        }

        internal static Dictionary<TKey, TValue> Concat<TKey, TValue>(this Dictionary<TKey, TValue> self, Dictionary<TKey, TValue> other)
        {
            // Entries of self come first. A key present in both dictionaries makes ToDictionary
            // throw ArgumentException.
            return self.Cast<KeyValuePair<TKey, TValue>>().Concat(other).ToDictionary(x => x.Key, x => x.Value);
        }

        internal static Dictionary<TKey, TValue> Except<TKey, TValue>(this Dictionary<TKey, TValue> self, IEnumerable<TKey> keysToExcept)
        {
            // Contains is evaluated once per entry, so keysToExcept is searched again for each
            // key.
            return self.Where(item => !keysToExcept.Contains(item.Key)).ToDictionary(x => x.Key, x => x.Value);
        }

        #endregion

        #region Command and CoreObjectExtension extensions

        /// <summary>
        /// This method can be used to retrieve the service of a core object in case the commandobjects
        /// only contains exactly one object.
        /// 
        /// It will return null in all other cases!
        /// </summary>
        /// <typeparam name="T">Service to load</typeparam>
        /// <param name="command">Executed command</param>
        /// <returns>returns the service if the commandobject count is 1 and the core object is a valid one.Otherwise it returns null</returns>
        public static T GetSingleCommandObject<T>(this ICommand command) where T : class
        {
            if (command == null)
            {
                throw new ArgumentNullException("command");
            }

            T service = null;

            // Zero command objects, several command objects or a null collection all give null.
            if (command.CommandObjects != null && command.CommandObjects.Count == 1)
            {
                service = ServiceProviderHelper.AccessService<T>(command.CommandObjects[0]);
            }
            return service;
        }

        #endregion

        #region Linq extensions

        public static IEnumerable<T> Traverse<T>(
            this IEnumerable<T> rootList,
            Func<T, IEnumerable<T>> getChildren)
        {
            foreach (var root in rootList)
            {
                // Yields each node before its descendants (pre-order). Roots [A] with A→[B, C] and
                // B→[D] yield A, B, D, C.
                yield return root;
                // If we need to worry about nulls also.
                IEnumerable<T> children = getChildren(root);
                // A null child list is treated like an empty one.
                if (children == null)
                {
                    continue;
                }
                foreach (var child in Traverse(children, getChildren))
                {
                    yield return child;
                }
            }
        }
        #endregion

        public static T LoadDlc<T>(this IWorkingContext workingContext, string dlcId) where T : class
        {
            if (workingContext == null)
            {
                throw new ArgumentNullException("workingContext");
            }

            // The as cast yields null when nothing is loaded or when the loaded object is not a T.
            return workingContext.DlcManager.Load(dlcId) as T;
        }

        public static T LoadDlc<T>(this ICoreObject coreObject, string dlcId) where T : class
        {
            // Goes through GetWorkingContext, which throws ArgumentNullException for a null core
            // object.
            return coreObject.GetWorkingContext().DlcManager.Load(dlcId) as T;
        }

        public static string Concatenate(this IEnumerable<string> self, string dilimiter = null)
        {
            if (dilimiter == null)
            {
                dilimiter = string.Empty;
            }
            // Puts the delimiter before every item, then cuts off the leading one. ["a","b"] with
            // ", " builds ", a, b" and returns "a, b"; an empty sequence gives "".
            string result = self.Aggregate("", (a, b) => a + dilimiter + b);
            return result.Length >= dilimiter.Length ? result.Substring(dilimiter.Length) : result;
        }
    }
}
