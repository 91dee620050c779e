// Part of the stand-in for the host framework.

using Siemens.Automation.DomainServices.StructureProvider.TypeSystem;

namespace Siemens.Welrator.OpcUa.Base.Types
{
    public interface IArrayDataType
    {
        StructureDataType Type { get; }
    }
}
