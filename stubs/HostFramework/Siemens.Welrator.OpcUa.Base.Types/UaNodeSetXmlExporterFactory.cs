// Part of the stand-in for the host framework.

namespace Siemens.Welrator.OpcUa.Base.Types
{
    public class UaNodeSetXmlExporterFactory
    {
        public static dynamic Create(params object[] args) => null;
    }
}
