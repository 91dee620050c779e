// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.DomainServices
{
    public interface ILoadConnection
    {
        dynamic CardReaderSlot { get; set; }
        dynamic ClientSession { get; set; }
        dynamic OfflineTarget { get; set; }
        dynamic OnlineTarget { get; set; }
    }
}
