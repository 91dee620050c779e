// Part of the stand-in for the host framework.

using System;
namespace OpcUa.Itf.Interfaces.PublicDomainObjects.ClientNodeSetChange
{
    public class UaReferenceType : Siemens.Welrator.OpcUa.Base.Types.UaType
    {
    }
}
