using Siemens.Automation.ObjectFrame.Extensions;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Services.NodeServices
{
    /// <summary>
    /// Implementation for selecting notes from the tree view
    /// </summary>
    internal class NodeSelectionProviderService : INodeSelectionProviderService
    {
        private string m_ClientInterfaceId;
        private string m_CoreObjectId;
        private string m_ConfigurationObjectId;
        private object m_ClientInterfaceObject;

        /// <summary>
        /// Sets the selection
        /// </summary>
        /// <param name="data">the selected data node instance</param>
        void INodeSelectionProviderService.SetSelection(IDataNode data)
        {
            // A null selection keeps the previous selection intact rather than clearing it.
            if (data == null) { return; }

            // All four fields are overwritten together so they always describe the same node; a
            // node that is not a list leaves the ids empty.
            m_ClientInterfaceId = GetClientInterfaceId(data);
            m_CoreObjectId = GetCoreObjectId(data);
            m_ConfigurationObjectId = GetConfigurationObjectId(data);
            m_ClientInterfaceObject = data;
        }

        /// <summary>
        /// Get the selected client interface id
        /// </summary>
        string INodeSelectionProviderService.GetSelectedClientInterfaceId()
        {
            return m_ClientInterfaceId;
        }

        /// <summary>
        /// Gets the selected configuration object id
        /// </summary>
        string INodeSelectionProviderService.GetSelectedConfigurationObjectId()
        {
            return m_ConfigurationObjectId;
        }

        /// <summary>
        /// Gets the selected core object id
        /// </summary>
        string INodeSelectionProviderService.GetSelectedCoreObjectId()
        {
            return m_CoreObjectId;
        }

        /// <summary>
        /// Gets the selected interface data
        /// </summary>
        object INodeSelectionProviderService.GetSelectedInterfaceData()
        {
            return m_ClientInterfaceObject;
        }

        /// <summary>
        /// is the selected node read list?
        /// </summary>
        bool INodeSelectionProviderService.IsReadList => (m_ClientInterfaceObject is ReadList);

        /// <summary>
        /// is the selected node write list?
        /// </summary>
        bool INodeSelectionProviderService.IsWriteList => (m_ClientInterfaceObject is WriteList);

        /// <summary>
        /// is the selected node method list?
        /// </summary>
        bool INodeSelectionProviderService.IsMethodList => (m_ClientInterfaceObject is MethodList);

        /// <summary>
        /// Get the client interfaceid
        /// </summary>
        private static string GetClientInterfaceId(IDataNode node)
        {
            if(node == null) { return string.Empty; }
            // Matches on the list interfaces, whereas the core and configuration ids below match
            // only the concrete classes, so a node implementing only an interface gets an
            // interface id but empty core and configuration ids.
            if (node is IWriteList wl) { return wl.CorrespondingConfigurationObjectId; }
            if (node is IReadList rl) { return rl.CorrespondingConfigurationObjectId; }
            if (node is IMethodList ml) { return ml.CorrespondingConfigurationObjectId; }
            return string.Empty;
        }

        /// <summary>
        /// Get the core object id
        /// </summary>
        private static string GetCoreObjectId(IDataNode node)
        {
            if (node == null) { return string.Empty; }
            if (node is ReadList rl) { return rl.CoreObjectId; }
            if (node is WriteList wl) { return wl.CoreObjectId; }
            if (node is MethodList ml) { return ml.CoreObjectId; }
            return string.Empty;
        }

        /// <summary>
        /// Get the configuration object id
        /// </summary>
        private static string GetConfigurationObjectId(IDataNode node)
        {
            if (node == null) { return string.Empty; }
            if (node is ReadList rl) { return rl.ConfigurationObjectId; }
            if (node is WriteList wl) { return wl.ConfigurationObjectId; }
            if (node is MethodList ml) { return ml.ConfigurationObjectId; }
            return string.Empty;
        }
    }
}
