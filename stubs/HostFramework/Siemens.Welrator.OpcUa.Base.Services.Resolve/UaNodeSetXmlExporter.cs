// Part of the stand-in for the host framework.

namespace Siemens.Welrator.OpcUa.Base.Services.Resolve
{
    public class UaNodeSetXmlExporter
    {
        public dynamic Export(params object[] args) => null;
    }
}
