// Part of the stand-in for the host framework.
using System;
using System.Windows.Forms;

namespace Siemens.Automation.Basics
{
    /// <summary>Typed service lookup.</summary>
    public static class ServiceProviderAccess
    {
        public static T GetService<T>(this IServiceProvider serviceProvider) where T : class
        {
            return serviceProvider?.GetService(typeof(T)) as T;
        }

        /// <summary>A control answers for the services of the view it belongs to, when it offers any.</summary>
        public static T AccessService<T>(this Control control) where T : class
        {
            return (control as IServiceProvider)?.GetService(typeof(T)) as T;
        }
    }
}
