/*
 * Holds the outcome of dropping a server node and exposes it only through
 * IServerNodeDragDropResult. The constructor fixes the interface list handler, the interface type,
 * the data node, the core object id and the corresponding client interface id. After construction,
 * Data is the only property that can still change.
 */
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;

namespace Siemens.Welrator.OpcUa.BusinessLogic
{
    internal class ResultParameter : IServerNodeDragDropResult
    {
        private readonly IInterfaceListHandler m_InterfaceListHandler;
        private readonly ServerInterfaceListTypes.Types m_InterfaceType;
        private readonly string m_CoreObjectId;
        private readonly string m_CorrespondingClientInterfaceId;

        private readonly IDataNode m_DataNode;

        public ResultParameter(IInterfaceListHandler interfaceListHandler, ServerInterfaceListTypes.Types interfaceType, IDataNode dataNode, string coreObjectId, string correspondingClientInterfaceId)
        {
            m_InterfaceListHandler = interfaceListHandler;
            m_InterfaceType = interfaceType;
            m_DataNode = dataNode;
            m_CoreObjectId = coreObjectId;
            m_CorrespondingClientInterfaceId = correspondingClientInterfaceId;
        }

        /// <summary>
        /// Explicit implementation means these properties can be reached only through an
        /// IServerNodeDragDropResult reference. Data starts as null until a caller sets it.
        /// </summary>
        object IServerNodeDragDropResult.Data { get; set; }
        IInterfaceListHandler IServerNodeDragDropResult.InterfaceListHandler { get { return m_InterfaceListHandler; } }
        ServerInterfaceListTypes.Types IServerNodeDragDropResult.InterfaceType { get { return m_InterfaceType; } }
        IDataNode IServerNodeDragDropResult.DataNode { get { return m_DataNode; } }
        string IServerNodeDragDropResult.CorrespondingClientInterfaceId { get { return m_CorrespondingClientInterfaceId; } }
        string IServerNodeDragDropResult.CoreObjectId { get { return m_CoreObjectId; } }
    }
}
