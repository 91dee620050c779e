// Part of the stand-in for the host framework.

namespace Siemens.Welrator.OpcUa.Online.Interfaces
{
    public interface IOnlineAccessDialogPayload
    {
        dynamic DiscoverCommand { get; set; }
        dynamic ConnectCommand { get; set; }
        IOnlineAccessData OnlineAccessData { get; set; }
        dynamic AssociatedCoreObject { get; set; }
        dynamic SaveOnlineAccessData(params object[] args);
    }
}
