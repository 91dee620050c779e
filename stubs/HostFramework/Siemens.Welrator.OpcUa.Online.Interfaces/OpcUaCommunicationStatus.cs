// Part of the stand-in for the host framework.

namespace Siemens.Welrator.OpcUa.Online.Interfaces
{
    public enum OpcUaCommunicationStatus
    {
        Reconnecting,
        Reconnected,
        Faulted
    }
}
