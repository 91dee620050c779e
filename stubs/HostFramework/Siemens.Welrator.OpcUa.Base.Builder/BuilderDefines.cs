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
        public static dynamic CustomBuilderFilterId { get; set; } = string.Empty;
        /// <summary>The index of the namespace of a server interface in the nodeset a builder makes (its first user namespace).</summary>
        public static dynamic DefaultGlobalNsIndex { get; set; } = (ushort)1;
        /// <summary>The kinds of the extensions of a node: an integer (a method's PLC data), a string (a variable's PLC data, under the id the variables read it by).</summary>
        public enum ExtensionType
        {
            Int,
            String = Siemens.Welrator.OpcUa.Base.Types.UaVariable.LocalDataExtensionId,
        }
        /// <summary>Whether the text (a namespace uri) begins with the prefix of the custom namespaces.</summary>
        public static dynamic HasUriPrefix(params object[] args) => args.Length > 0 && args[0] is string uri && uri.StartsWith((string)UriCustomNamespacePrefix, System.StringComparison.Ordinal);
        public static dynamic SiemensDefaultNsIndex { get; set; }
        /// <summary>The prefix that makes the name of a server interface the uri of its namespace.</summary>
        public static dynamic UriCustomNamespacePrefix { get; set; } = "urn:";
    }
}
