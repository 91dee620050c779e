/*
 * Converts the child data nodes of a server interface tree into their server-side form. The
 * constructor pulls the service factory and the configuration object id out of the given service
 * provider by type. CreateServerNode leaves nodes that are not UaDataNode, and UaDataSimaticNode
 * nodes, untouched. It fills argument nodes from the parent server node's structured item and
 * wraps every other UaDataNode in a new UaDataServerNode.
 */
namespace Siemens.Welrator.OpcUa.BusinessLogic.Services
{
	using Siemens.Automation.DomainServices.StructureProvider;
	using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
	using System;

    /// <inheritdoc />
    internal class ServerInterfaceChildCollectionService
    {
        private readonly IServiceFactory m_ServiceFactory;

        private readonly IServiceProvider m_ServiceProvider;

        private readonly string m_ConfigurationObjectId;
        #region Constructor
        public ServerInterfaceChildCollectionService(IServiceProvider serviceProvider)
        {
            m_ServiceFactory = serviceProvider.GetService(typeof(IServiceFactory)) as IServiceFactory;
            m_ServiceProvider = serviceProvider;
            // The configuration object id is looked up under typeof(String); if it is absent, the
            // field stays null and is handed to every new server node as is.
            m_ConfigurationObjectId = serviceProvider.GetService(typeof(String)) as String;
        }
        #endregion
        #region Public methods
        public IDataNode CreateServerNode(IDataNode node, IDataNode parent)
        {
            // Order matters: only nodes that are UaDataNode reach the UaDataSimaticNode and
            // argument checks below.
            if (!IsUaDataNode(node))
                return node;
            if (IsUaDataSimaticNode(node))
                return node;
            if (IsArgumentNode(node))
            {
                SetArgumentNode(node, parent);
                return node;
            }
            var navigationObjectData = node as IUaDataNode;
            var uaNodeSet = navigationObjectData?.UaNodeSet as OpcUa.Base.Types.UaNodeSet;
            var uaInstance = navigationObjectData?.UaInstance as OpcUa.Base.Types.UaInstance;

            // The parent is passed both to the constructor and through the Parent initializer,
            // which runs after the constructor.
            return new UaDataServerNode(uaNodeSet, uaInstance, m_ServiceFactory, m_ConfigurationObjectId, parent)
            {
                Parent = parent
            };
        }
        #endregion

        #region Private methods
        private static bool IsArgumentNode(IDataNode node)
        {
            return node is UaDataArgumentNode;
        }

        private static bool IsUaDataNode(IDataNode node)
        {
            return node is UaDataNode;
        }

        private static bool IsUaDataSimaticNode(IDataNode node)
        {
            return node is UaDataSimaticNode;
        }

        private static void SetArgumentNode(IDataNode dataNode, IDataNode parent)
        {
            var uaDataArgumentNode = dataNode as UaDataArgumentNode;
            if (uaDataArgumentNode == null)
            {
                return;
            }

            // Only a UaDataServerNode parent with a structured item can supply argument data; any
            // other parent leaves the argument node as it was.
            var server = parent as UaDataServerNode;
            var structuredItem = server?.StructuredItem;
            if (structuredItem == null)
                return;

            // There is no break, so if several children share the node name the last one sets the
            // values; with no match the argument node stays unchanged.
            foreach (var child in structuredItem.Children)
            {
                if (uaDataArgumentNode.NodeName == child.Name)
                {
                    uaDataArgumentNode.LocalData = child.GetQuotedNamePath();
                    uaDataArgumentNode.DataBlockDataType = GetStringDataType(child);
                }
            }
        }

        private static string GetStringDataType(IStructureItem structureItem)
        {
            // Only the returned type string is used; the out value is discarded.
            return LocalDataValidatorService.GetStructureItemDataType(structureItem,
                out var datatypeToCheck);
        }

        #endregion
    }
}
