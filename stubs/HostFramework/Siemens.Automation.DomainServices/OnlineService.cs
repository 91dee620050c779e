// Part of the stand-in for the host framework.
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
    public class OnlineService : IOnlineService, IDlc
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

        public bool Attach(IWorkingContext workingContext)
        {
            WorkingContext = workingContext;
            return true;
        }

        public void PostAttach() { }

        public void PreDetach() { }

        public void Detach() { }

        public PreDetachResults CanUnload => PreDetachResults.CanUnload;

        public IDlc Clone(IWorkingContext workingContext) => null;

        public string ClassName => GetType().FullName;

        public IWorkingContext WorkingContext { get; private set; }
    
        /// <summary>
        /// The offline object of an object: the in-memory project holds only offline objects, so
        /// an object of the project is its own offline object; null for none.
        /// </summary>
        public ICoreObject FindOfflineObject(ICoreObject coreObject) => coreObject;
    }
}
