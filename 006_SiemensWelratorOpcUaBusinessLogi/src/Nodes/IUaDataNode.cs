/*
 * Adds the node's UaNodeSet and UaInstance to IDataNode, both typed as object.
 */
namespace Siemens.Welrator.OpcUa.BusinessLogic.Nodes
{
    interface IUaDataNode : IDataNode
    {
        object UaNodeSet { get; }

        object UaInstance { get; }

    }
}
