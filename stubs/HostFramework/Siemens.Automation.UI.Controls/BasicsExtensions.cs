// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.UI.Controls
{
    public static class BasicsExtensions
    {
        public static T GetService<T>(IServiceProvider serviceProvider) where T : class
        {
            return serviceProvider?.GetService(typeof(T)) as T;
        }
    }
}
