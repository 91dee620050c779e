// Part of the stand-in for the host framework.
using System.Collections.Generic;
using System.Linq;

namespace Siemens.Automation.Basics.Extensions
{
    public static class EnumerableExtensions
    {
        public static bool IsNullOrEmpty<T>(this IEnumerable<T> items) => items == null || !items.Any();
    }
}
