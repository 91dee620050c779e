// Part of the stand-in for the host framework.

namespace OpcUa.Itf.Interfaces.PublicDomainObjects.ClientNodeSetChange
{
    public class OpcUaTypeElement
    {
        public static dynamic FromArraySimpleType(params object[] args) => null;
        public static dynamic FromSimpleType(params object[] args) => null;
        public static dynamic FromStructuredArrayTypeElement(params object[] args) => null;
        public static dynamic FromStructuredTypeElement(params object[] args) => null;
        public static dynamic IsStandardOpcUaDataTypeInternal(params object[] args) => null;
    }
}
