// Part of the stand-in for the host framework.

namespace OpcUa.Itf.Interfaces.PublicDomainObjects
{
    public enum OpcUaTypes
    {
        DataType,
        ObjectType,
        ReferenceType,
        VariableType
    }
}
