// Part of the stand-in for the host framework.
namespace Siemens.Automation.DomainServices
{
    /// <summary>The connection of a load (download or upload) to a device.</summary>
    public interface ILoadConnection
    {

        Siemens.Automation.ObjectFrame.ICoreObject CardReaderSlot { get; set; }

        Siemens.Automation.OMSPlus.Managed.ClientSession ClientSession { get; set; }

        Siemens.Automation.ObjectFrame.ICoreObject OfflineTarget { get; set; }

        Siemens.Automation.ObjectFrame.ICoreObject OnlineTarget { get; set; }
    }
}
