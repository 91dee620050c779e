// Part of the stand-in for the host framework.
using System;

namespace Siemens.Welrator.OpcUa.Online.DataBinding.OnlineDialog
{
    public class OnlineAccessDialogPayload : Siemens.Welrator.OpcUa.Online.Interfaces.IOnlineAccessDialogPayload
    {
        public OnlineAccessDialogPayload()
        {
        }

        public OnlineAccessDialogPayload(params object[] args)
        {
        }

        public dynamic Initialize(params object[] args) { return null; }
        public dynamic DiscoverCommand { get; set; }
        public dynamic ConnectCommand { get; set; }
        public bool SuppressCpuSpecificWarnings { get; set; }
        public Siemens.Welrator.OpcUa.Online.Interfaces.IOnlineAccessData OnlineAccessData { get; set; }
        public dynamic SaveOnlineAccessData(params object[] args) { return null; }
        public dynamic AssociatedCoreObject { get; set; }
    }
}
