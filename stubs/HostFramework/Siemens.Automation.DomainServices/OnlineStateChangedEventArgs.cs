// Part of the stand-in for the host framework.
using System;
using Siemens.Automation.ObjectFrame;

namespace Siemens.Automation.DomainServices
{
    public class OnlineStateChangedEventArgs : EventArgs
    {
        public OnlineStateTransition StateTransition { get; set; }
        public ICoreObject OnlineTarget { get; set; }
    }
}
