// Part of the stand-in for the host framework.
using System;
using System.Linq;
using Siemens.Automation.ObjectFrame;

namespace Siemens.Automation.DomainServices
{
    /// <summary>
    /// The online service of the project: a controller is online when its attribute OnlineState is
    /// "Online"; the offline twin of an object read from a controller is the project's object of the same
    /// name that lies outside the accessible devices (life list) and is not the object itself.
    /// </summary>
    public class OnlineService : IOnlineService
    {
        /// <summary>The service itself holds no connection; the controllers' own states count.</summary>
        public bool IsOnline => false;

        public bool IsOnlineDisconnected => false;

        public event EventHandler<OnlineStateChangedEventArgs> OnlineStateChanged;

        public TargetOnlineState GetOnlineState(ICoreObject coreObject)
        {
            var controller = CoreObjectNavigation.GetTarget(coreObject) as CoreObject;
            return string.Equals(controller?.GetAttribute("OnlineState") as string, "Online", StringComparison.OrdinalIgnoreCase)
                ? TargetOnlineState.Online
                : TargetOnlineState.Offline;
        }

        public ICoreObject FindOfflineObject(ICoreObject onlineObject)
        {
            var root = onlineObject as CoreObject;
            while (root?.Parent != null)
            {
                root = root.Parent;
            }
            return root?.Descendants().FirstOrDefault(o => o != onlineObject && o.Name == onlineObject.Name && !InLifeList(o));
        }

        private static bool InLifeList(CoreObject coreObject)
        {
            for (CoreObject current = coreObject; current != null; current = current.Parent)
            {
                if (string.Equals(current.TypeName, "LifeList", StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
