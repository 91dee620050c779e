// Part of the stand-in for the host framework.
using System;

namespace Siemens.Welrator.OpcUa.Online.Interfaces
{
    public delegate void OpcUaCommunicationEventHandler(OpcUaCommunicationStatus status, Siemens.Welrator.OpcUa.Base.Exceptions.OpcUaCommunicationException opcUaException);
}
