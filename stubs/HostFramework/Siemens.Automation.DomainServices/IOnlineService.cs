// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;
using Siemens.Automation.ObjectFrame;

namespace Siemens.Automation.DomainServices
{
    public interface IOnlineService
    {
        bool IsOnline { get; }
        bool IsOnlineDisconnected { get; }
        event EventHandler<OnlineStateChangedEventArgs> OnlineStateChanged;
        TargetOnlineState GetOnlineState(ICoreObject coreObject);
        ICoreObject FindOfflineObject(ICoreObject coreObject);
    }
}
