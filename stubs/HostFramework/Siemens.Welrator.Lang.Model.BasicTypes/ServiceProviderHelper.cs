// Part of the stand-in for the host framework.
using System;

namespace Siemens.Welrator.Lang.Model.BasicTypes
{
    /// <summary>Asks an object for a service: the object itself when it is one, else its service provider.</summary>
    public class ServiceProviderHelper
    {
        public static dynamic AccessService<T>(params object[] args)
        {
            object provider = args != null && args.Length > 0 ? args[0] : null;
            return AccessService(provider, typeof(T));
        }

        public static object AccessService(object provider, Type serviceType)
        {
            if (provider == null || serviceType == null)
            {
                return null;
            }
            if (serviceType.IsInstanceOfType(provider))
            {
                return provider;
            }
            return (provider as IServiceProvider)?.GetService(serviceType);
        }
    }
}
