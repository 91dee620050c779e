// Part of the stand-in for the host framework.
using Siemens.Automation.ObjectFrame;

namespace Siemens.Automation.DomainModel
{
    public static class OnlineServiceExtensions
    {
        /// <summary>The online service of the object's context; null for an offline object.</summary>
        public static IOnlineService OnlineServiceFromContextBoundObject(this ICoreObject coreObject)
        {
            return (coreObject?.Context as System.IServiceProvider)?.GetService(typeof(IOnlineService)) as IOnlineService;
        }
    }
}
