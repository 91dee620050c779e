// Part of the stand-in for the host framework.

namespace Siemens.Welrator.OpcUa.Base.Builder
{
    public class BuilderDefines
    {
        public enum UaNodeClass
        {
            DataType,
            Method,
            Object,
            Variable,
        }
        public static dynamic CustomBuilderFilterId { get; set; }
        public static dynamic DefaultGlobalNsIndex { get; set; }
        public static dynamic ExtensionType { get; set; }
        public static dynamic HasUriPrefix(params object[] args) => null;
        public static dynamic SiemensDefaultNsIndex { get; set; }
        public static dynamic UriCustomNamespacePrefix { get; set; }
    }
}
