// Part of the stand-in for the host framework.
using System;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.DomainModel;

namespace Siemens.Automation.DomainServices
{
    public interface IOnlineService
    {
        bool IsOnline { get; }
        bool IsOnlineDisconnected { get; }
        event EventHandler<OnlineStateChangedEventArgs> OnlineStateChanged;
        TargetOnlineState GetOnlineState(ICoreObject coreObject);

        ICoreObject FindOfflineTarget(ICoreObject onlineTarget);

        ICoreObject FindOfflineObject(ICoreObject onlineObject);

    
    }
}
