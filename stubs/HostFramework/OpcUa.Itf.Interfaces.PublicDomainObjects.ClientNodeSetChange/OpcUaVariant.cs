// Part of the stand-in for the host framework.

namespace OpcUa.Itf.Interfaces.PublicDomainObjects.ClientNodeSetChange
{
    public class OpcUaVariant
    {
        public OpcUaValueType Type { get; set; }

        public bool IsArray { get; set; }

        public object Value { get; set; }

        public static OpcUaVariant From(OpcUaValueType type, bool isArray, object value) => new OpcUaVariant { Type = type, IsArray = isArray, Value = value };
    }
}
