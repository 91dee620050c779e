// Part of the stand-in for the host framework.
using System.Linq;

namespace Siemens.Automation.CommonServices
{
    public static class CommandExtensions
    {
        /// <summary>The first command object of that type; null when there is none.</summary>
        public static T GetFirstCommandObject<T>(this ICommand command) where T : class
        {
            return command?.CommandObjects?.OfType<T>().FirstOrDefault();
        }
    }
}
