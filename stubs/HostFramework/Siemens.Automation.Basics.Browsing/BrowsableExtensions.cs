// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.Basics.Browsing
{
    public static class BrowsableExtensions
    {
        /// <summary>The service of the given type that the browsable offers, or null.</summary>
        public static T AccessService<T>(this object browsable) where T : class
        {
            return browsable as T ?? (browsable as IServiceProvider)?.GetService(typeof(T)) as T;
        }
    }
}
