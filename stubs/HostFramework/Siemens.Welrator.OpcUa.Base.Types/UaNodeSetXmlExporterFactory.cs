// Part of the stand-in for the host framework.

namespace Siemens.Welrator.OpcUa.Base.Types
{
    public class UaNodeSetXmlExporterFactory
    {
        /// <summary>An exporter of the nodeset (args: the nodeset, the aliases as id to name).</summary>
        public static dynamic Create(params object[] args) => new Siemens.Welrator.OpcUa.Base.Services.Resolve.UaNodeSetXmlExporter((UaNodeSet)args[0], args.Length > 1 ? args[1] as System.Collections.Generic.IDictionary<NodeId, string> : null);
    }
}
