// Part of the stand-in for the host framework.
using System;
using Siemens.Automation.ObjectFrame;

namespace Siemens.Automation.DomainModel
{
    /// <summary>How an object compares with its online counterpart: the "OnlineCompareState" attribute, else not present.</summary>
    public class OfflineOnlineStatus : IOfflineOnlineStatus
    {
        private readonly CoreObject m_CoreObject;

        public OfflineOnlineStatus(CoreObject coreObject)
        {
            m_CoreObject = coreObject;
        }

        public OnlineCompareState CompareState
        {
            get
            {
                OnlineCompareState state;
                return Enum.TryParse(m_CoreObject.GetAttribute("OnlineCompareState") as string, out state) ? state : OnlineCompareState.NotPresent;
            }
        }

        public event EventHandler<OfflineOnlineStatusEventArgs> StatusChanged;

        /// <summary>Sets the compare state and tells the listeners.</summary>
        public void SetCompareState(OnlineCompareState state)
        {
            m_CoreObject.SetAttribute("OnlineCompareState", state.ToString());
            StatusChanged?.Invoke(this, new OfflineOnlineStatusEventArgs { CompareState = state });
        }
    }
}
