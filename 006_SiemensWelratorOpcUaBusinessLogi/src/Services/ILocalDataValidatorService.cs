/*
 * Declares data type comparisons between a data node and either a structure item or a tag. Each
 * returns a bool and reports the kind of mismatch through an out error type.
 */
using Siemens.Automation.DomainServices;
using Siemens.Automation.DomainServices.StructureProvider;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Services
{
    internal interface ILocalDataValidatorService
    {
        bool IsDataTypeFromNodeAndStructureItemTheSame(IStructureItem item, IDataNode node, out ErrorTypeConsistencyCheck errorType);
        bool IsDataTypeFromNodeAndTagTheSame(IBLTag item, IDataNode node, out ErrorTypeConsistencyCheck errorType);
    }
}
