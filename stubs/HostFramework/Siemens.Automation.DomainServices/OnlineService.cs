// Part of the stand-in for the host framework.
using System;
using Siemens.Automation.Basics;
using Siemens.Automation.DomainModel;
using Siemens.Automation.ObjectFrame;

namespace Siemens.Automation.DomainServices
{
    /// <summary>
    /// The online state of the controllers of the in-memory project: a controller is online while its
    /// OnlineState attribute says Online; no network is used.
    /// </summary>
    public class OnlineService : ServiceDlc, IOnlineService
    {
        public event EventHandler<OnlineStateChangedEventArgs> OnlineStateChanged;

        public TargetOnlineState GetOnlineState(ICoreObject target)
        {
            TargetOnlineState state;
            string text = (target as CoreObject)?.GetAttribute("OnlineState") as string;
            return Enum.TryParse(text, out state) ? state : TargetOnlineState.Offline;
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
