// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.Basics
{
    public static class ServiceProviderHelper
    {
        /// <summary>The service of the type: the provider itself when it is one, else what it serves.</summary>
        public static object AccessService(object serviceProvider, Type serviceType)
        {
            if (serviceProvider == null || serviceType == null)
            {
                return null;
            }
            return serviceType.IsInstanceOfType(serviceProvider) ? serviceProvider : (serviceProvider as IServiceProvider)?.GetService(serviceType);
        }

        public static T AccessService<T>(this object serviceProvider) where T : class
        {
            return serviceProvider as T ?? (serviceProvider as IServiceProvider)?.GetService(typeof(T)) as T;
        }

    }
}
