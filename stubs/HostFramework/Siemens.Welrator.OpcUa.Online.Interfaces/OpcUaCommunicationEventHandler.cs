// Part of the stand-in for the host framework.

namespace Siemens.Welrator.OpcUa.Online.Interfaces
{
    public delegate void OpcUaCommunicationEventHandler(OpcUaCommunicationStatus status, Siemens.Welrator.OpcUa.Base.Exceptions.OpcUaCommunicationException opcUaException);
}
