/*
 * Passes a node attribute write to the client configuration data handler, for whichever interface
 * list is currently selected. The data handler is resolved once, in the constructor. Each write
 * reads the selected core object id, looks up that id's interface list handler, and hands the
 * handler, node and old name to SetNodes. If any of these pieces is missing, the call returns
 * without writing.
 */
using Siemens.Welrator.OpcUa.BusinessLogic.Base;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Services.NodeServices
{
    /// <summary>
    /// Service for writing node attributes
    /// </summary>
    internal class NodeAttributeWriterService : CommonListNodeService, INodeAttributeWriterService
    {
        /// <summary>
        /// Resolved once at construction. It is null when opcUaService is null or returns no
        /// handler, and then every write is a no-op.
        /// </summary>
        private readonly IDataHandler m_DataHandler;

        /// <summary>
        /// Constructor
        /// </summary>
        public NodeAttributeWriterService(string configurationObjectId, IOpcUaService opcUaService) : base(configurationObjectId, opcUaService)
        {
            m_DataHandler = opcUaService?.GetDataHandler(configurationObjectId);
        }

        /// <summary>
        /// Read again on each access, so a write follows the selection that is current when it
        /// runs.
        /// </summary>
        private string GetSelectedCoreObjectId => m_NodeSelectionProviderService.GetSelectedCoreObjectId();

        /// <summary>
        /// Write the abstract hidden content of the node into the list.
        /// </summary>
        void INodeAttributeWriterService.WriteAttributes(IDataNode dataNode, string oldName)
        {
            WriteAtributeImpl(dataNode, oldName);
        }

        private void WriteAtributeImpl(IDataNode dataNode, string oldName)
        {
            if (m_DataHandler == null)
            {
                return;
            }
            var aSelectedCoreObjectId = GetSelectedCoreObjectId;
            // If no client interface list handler is registered for the selected id, nothing is
            // written. SetNodes is also skipped when the data handler is not an
            // IClientConfigurationDataHandler.
            if (!m_ClientInterfaceListHandlerFactory.TryGetByCoreId(aSelectedCoreObjectId, out IInterfaceListHandler handler))
            {
                return;
            }

            (m_DataHandler as IClientConfigurationDataHandler)?.SetNodes(handler, dataNode, oldName);
        }
    }
}
