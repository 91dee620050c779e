// Part of the stand-in for the host framework.

namespace Siemens.Welrator.OpcUa.Base.Builder
{
    public class UaNodeSetBuilderFactory
    {
        public static dynamic Create(params object[] args) => null;
    }
}
