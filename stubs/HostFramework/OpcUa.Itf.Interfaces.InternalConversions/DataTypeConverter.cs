// Part of the stand-in for the host framework.
namespace OpcUa.Itf.Interfaces.InternalConversions
{
    /// <summary>Converts type designations between the public domain objects and the nodeset model (kept as they are).</summary>
    public static class DataTypeConverter
    {
        public static OpcUa.Itf.Interfaces.PublicDomainObjects.ClientNodeSetChange.OpcUaValueType Convert(object type)
        {
            return type is OpcUa.Itf.Interfaces.PublicDomainObjects.ClientNodeSetChange.OpcUaValueType valueType ? valueType : default(OpcUa.Itf.Interfaces.PublicDomainObjects.ClientNodeSetChange.OpcUaValueType);
        }
    }
}
