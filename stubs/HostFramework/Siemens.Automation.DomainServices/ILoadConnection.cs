// Part of the stand-in for the host framework.
using System;
namespace Siemens.Automation.DomainServices
{
    /// <summary>The connection of a load (download or upload) to a device.</summary>
    public interface ILoadConnection
    {

        dynamic CardReaderSlot { get; set; }

        dynamic ClientSession { get; set; }

        dynamic OfflineTarget { get; set; }

        dynamic OnlineTarget { get; set; }
    }
}
