
/*
 * Data node of a read list, with object and configuration ids.
 */
namespace Siemens.Welrator.OpcUa.BusinessLogic
{
    internal interface IReadList : Nodes.IDataNode
    {
        string CoreObjectId { get; }
        string CorrespondingConfigurationObjectId { get; }
    }
}
