
/*
 * Data node of a method list, with object and configuration ids.
 */
namespace Siemens.Welrator.OpcUa.BusinessLogic
{
    internal interface IMethodList : Nodes.IDataNode
    {
        string CoreObjectId { get; }
        string CorrespondingConfigurationObjectId { get; }
    }
}
