
/*
 * Data node of a write list, with object and configuration ids.
 */
namespace Siemens.Welrator.OpcUa.BusinessLogic
{
    internal interface IWriteList : Nodes.IDataNode
    {
        string CoreObjectId { get; }
        string CorrespondingConfigurationObjectId { get; }
    }
}
