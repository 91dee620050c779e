// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.DomainModel
{
    public class OfflineOnlineStatusEventArgs : EventArgs
    {
        public OnlineCompareState CompareState { get; set; }
    }
}
