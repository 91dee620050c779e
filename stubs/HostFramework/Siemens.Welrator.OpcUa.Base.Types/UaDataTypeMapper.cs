// Part of the stand-in for the host framework.

namespace Siemens.Welrator.OpcUa.Base.Types
{
    public class UaDataTypeMapper
    {
        public dynamic GetOpcDataTypeBaseId(params object[] args) => null;
        public dynamic GetWelratorString(params object[] args) => null;
    }
}
