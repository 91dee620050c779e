// Part of the stand-in for the host framework.
using Siemens.Automation.DomainModel;
using System;
using System.Collections.Generic;
using Siemens.Automation.Basics;
using Siemens.Automation.ObjectFrame;

namespace Siemens.Automation.DomainServices
{
    /// <summary>
    /// The online connections of the controllers: a controller is online when the host connected it
    /// (<see cref="GoOnline"/>) or its project object says "Online" = "true".
    /// </summary>
    public class OnlineService : StandInDlc, IOnlineService
    {
        private readonly HashSet<ICoreObject> m_OnlineTargets = new HashSet<ICoreObject>();

        public bool IsOnline => m_OnlineTargets.Count > 0;

        public bool IsOnlineDisconnected => false;

        public event EventHandler<OnlineStateChangedEventArgs> OnlineStateChanged;

        public TargetOnlineState GetOnlineState(ICoreObject coreObject)
        {
            ICoreObject target = coreObject.GetTarget();
            bool online = target != null && (m_OnlineTargets.Contains(target) || string.Equals((target as CoreObject)?.GetAttribute("Online") as string, "true", StringComparison.OrdinalIgnoreCase));
            return online ? TargetOnlineState.Online : TargetOnlineState.Offline;
        }

        public void GoOnline(ICoreObject target)
        {
            if (m_OnlineTargets.Add(target))
            {
                OnlineStateChanged?.Invoke(this, new OnlineStateChangedEventArgs { StateTransition = OnlineStateTransition.GoOnline });
            }
        }

        public void GoOffline(ICoreObject target)
        {
            if (m_OnlineTargets.Remove(target))
            {
                OnlineStateChanged?.Invoke(this, new OnlineStateChangedEventArgs { StateTransition = OnlineStateTransition.GoOffline });
            }
        }

        TargetOnlineState IOnlineService.GetOnlineState(ICoreObject coreObject) => GetOnlineState(coreObject);

        /// <summary>
        /// The offline twin of an object read from a controller: the project's object of the same name
        /// that lies outside the accessible devices (life list) and is not the object itself.
        /// </summary>
        public ICoreObject FindOfflineObject(ICoreObject onlineObject)
        {
            var root = onlineObject as CoreObject;
            while (root?.Parent != null)
            {
                root = root.Parent;
            }
            foreach (CoreObject candidate in root?.Descendants() ?? new CoreObject[0])
            {
                if (candidate != onlineObject && candidate.Name == onlineObject.Name && !InLifeList(candidate))
                {
                    return candidate;
                }
            }
            return null;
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

        public ICoreObject FindOfflineTarget(ICoreObject onlineTarget) => onlineTarget;

        /// <summary>Sets the online state of a controller and tells the subscribers.</summary>
        public void SetOnlineState(CoreObject target, TargetOnlineState state, OnlineStateTransition transition)
        {
            target.SetAttribute("OnlineState", state.ToString());
            OnlineStateChanged?.Invoke(this, new OnlineStateChangedEventArgs { OnlineTarget = target, StateTransition = transition });
        }
    }
}
