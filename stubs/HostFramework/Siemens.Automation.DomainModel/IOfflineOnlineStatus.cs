// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.DomainModel
{
    public interface IOfflineOnlineStatus
    {
        OnlineCompareState CompareState { get; }
        event EventHandler<OfflineOnlineStatusEventArgs> StatusChanged;
    }
}
