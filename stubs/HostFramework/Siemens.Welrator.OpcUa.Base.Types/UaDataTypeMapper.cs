// Part of the stand-in for the host framework.
using Siemens.Welrator.OpcUa.Base.Builder;

namespace Siemens.Welrator.OpcUa.Base.Types
{
    /// <summary>Maps the controller's data types to the OPC UA built-in types and back.</summary>
    public class UaDataTypeMapper
    {
        /// <summary>The number of the built-in type a type name (controller or OPC UA) stands for; 0 for another name.</summary>
        public dynamic GetOpcDataTypeBaseId(params object[] args) => UaStandardDataTypes.Find(args.Length > 0 ? args[0] as string : null)?.Value is uint number ? number : 0u;

        /// <summary>The controller's name of a built-in type, by its number; empty for another number.</summary>
        public dynamic GetWelratorString(params object[] args) => (args.Length > 0 && args[0] is uint number ? UaStandardDataTypes.PlcNameOf(number) : null) ?? string.Empty;
    }
}
