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

        /// <summary>The offline object of the project that an online object stands for; null when there is none.</summary>
        ICoreObject FindOfflineObject(ICoreObject onlineObject);
    }
}
