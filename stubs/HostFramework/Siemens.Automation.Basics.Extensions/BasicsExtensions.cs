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
    }
}
