// Part of the stand-in for the host framework.
using System;
using Siemens.Automation.DomainModel;
using Siemens.Automation.ObjectFrame;

namespace Siemens.Automation.DomainServices
{
    /// <summary>The online state of the controllers.</summary>
    public interface IOnlineService
    {
        event EventHandler<OnlineStateChangedEventArgs> OnlineStateChanged;
        TargetOnlineState GetOnlineState(ICoreObject target);
        ICoreObject FindOfflineTarget(ICoreObject onlineTarget);
    }
}
