// Part of the stand-in for the host framework.

using System;
namespace Siemens.Welrator.OpcUa.Base.Types
{
    public enum OpcUaNodeAccessStatus
    {
        MultipleNodesFound,
        NamespaceNotExisting,
        NoNodeFoundForPredicate,
        NodeFound,
        NodeIdInvalid,
        ReferenceTypeNodeIdInvalid
    }
}
