// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.Basics
{
    public static class ServiceProviderHelper
    {
        public static T AccessService<T>(this object serviceProvider) where T : class
        {
            return serviceProvider as T ?? (serviceProvider as IServiceProvider)?.GetService(typeof(T)) as T;
        }

    }
}
