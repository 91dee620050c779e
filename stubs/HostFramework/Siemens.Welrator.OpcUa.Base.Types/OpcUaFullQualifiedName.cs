// Part of the stand-in for the host framework.

namespace Siemens.Welrator.OpcUa.Base.Types
{
    public class OpcUaFullQualifiedName
    {
        public static dynamic From(params object[] args) => null;
        public dynamic Name { get; set; }
        public dynamic NamespaceUri { get; set; }
    }
}
