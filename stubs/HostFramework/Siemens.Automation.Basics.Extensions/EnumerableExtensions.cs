// Part of the stand-in for the host framework.
using System.Collections.Generic;
using System.Linq;

namespace Siemens.Automation.Basics.Extensions
{
    public static class EnumerableExtensions
    {
        /// <summary>True for null or a sequence without elements (a string without characters).</summary>
        public static bool IsNullOrEmpty<T>(this IEnumerable<T> sequence)
        {
            return sequence == null || !sequence.Any();
        }
    }
}
