/*
 * Implements the server configuration data handler by passing its calls on to a server
 * configuration object adapter. The constructor rejects null arguments and fetches the node lists
 * handler from the adapter once, so GetServerInterfaceListsHandler returns that same instance for
 * the handler's lifetime. The setter methods pass interface nodes, local data adjustments and
 * extensions straight to the adapter. The explicit interface members read the core object id, the
 * XML interface stream and the runtime flag from the adapter.
 */
using System.Collections.Generic;
using System.IO;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Welrator.OpcUa.BusinessLogic.Adapter;
using Siemens.Welrator.OpcUa.BusinessLogic.DataElements;
using Siemens.Welrator.OpcUa.DataHandler;
using JetBrains.Annotations;
using Siemens.Welrator.OpcUa.Base.Types;

namespace Siemens.Welrator.OpcUa.BusinessLogic.DataHandler
{
    internal class ServerConfigurationDataHandler : IServerConfigurationDataHandler
    {
        /// <summary>
        /// The server adapter provides the underlying functions for accessing the core object model.
        /// </summary>
        readonly IServerConfigurationObjectAdapter m_ConfigurationObjectAdapter;

        /// <summary>
        /// Stores the service factory given by the client, to be passed to adapter methods.
        /// </summary>
        IServiceFactory m_ServiceFactory;

        /// <summary>
        /// Fetched once in the constructor and never refreshed.
        /// </summary>
        private readonly IServerInterfaceListsHandler m_NodeListsDataHandler;
        
        /// <summary>
        /// Both arguments are required; a null one throws ArgumentNullException naming that
        /// argument.
        /// </summary>
        internal ServerConfigurationDataHandler([NotNull] IServiceFactory serviceFactory, 
                                                [NotNull] IServerConfigurationObjectAdapter configurationObjectAdapter)
        {
            if (serviceFactory == null)
            {
                throw new System.ArgumentNullException(nameof(serviceFactory));
            }
            if (configurationObjectAdapter == null)
            {
                throw new System.ArgumentNullException(nameof(configurationObjectAdapter));
            }
            m_ConfigurationObjectAdapter = configurationObjectAdapter;
            m_NodeListsDataHandler = configurationObjectAdapter.GetNodeListsHandler();
            m_ServiceFactory = serviceFactory;
        }

        public void SetWelratorInterfaceNodes(IInterfaceListHandler handler)
        {
            m_ConfigurationObjectAdapter?.SetWelratorInterfaceNodes(handler);                                                        
        }

        public void SetNodes(IInterfaceListHandler handler)
        {
            m_ConfigurationObjectAdapter?.SetNodes(handler);
        }
        public void AdjustLocalData(string blockName, string oldBlockName, string id)
        {
            m_ConfigurationObjectAdapter?.WelratorInterfaceAdjustLocalData(blockName, oldBlockName, id);
        }

        public void SetExtensions(IReadOnlyList<IWelratorExtensionInformation> extensions)
        {
            m_ConfigurationObjectAdapter?.SetXmlExtensions(extensions);
        }
        public IServerInterfaceListsHandler GetServerInterfaceListsHandler()
        {
            return this.m_NodeListsDataHandler;
        }

        /// <summary>
        /// The configuration name is the ToString text, so it contains the core object id.
        /// </summary>
        string IServerConfigurationDataHandler.GetConfigurationName()
        {
            return this.ToString();
        }

        string IServerConfigurationDataHandler.GetConfigurationCoreObjectId()
        {
            return m_ConfigurationObjectAdapter.ConfigurationCoreObjectId;
        }

        Stream IServerConfigurationDataHandler.GetXmlServerInterface()
        {
            return m_ConfigurationObjectAdapter.GetXmlInterface();
        }

        IPropertyAdapter IServerConfigurationDataHandler.GetNamespaceListAdapter()
        {
            var nodeLists = this.GetServerInterfaceListsHandler()?.GetServerInterfaceNodeLists(ServerInterfaceListTypes.Types.Interface);
            if (nodeLists != null)
            {
                foreach (var nodeList in nodeLists)
                {
                    if (nodeList.HasElements())
                    {
                        foreach (var node in nodeList.GetListNodes())
                        {
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Read from the adapter on every access, not cached.
        /// </summary>
        bool IServerConfigurationDataHandler.IsRuntimeEnabled
        {
            get
            {
                return m_ConfigurationObjectAdapter.GetRuntimeEnabledFlag();
            }
        }

        /// <summary>
        /// Example: core object id "42" gives "any handler for Id 42".
        /// </summary>
        public override string ToString()
        {
            return "any handler for Id " + m_ConfigurationObjectAdapter.ConfigurationCoreObjectId;
        }

        /// <summary>
        /// Matches the type exactly. Asking for IServerConfigurationDataHandler returns this
        /// instance; any other type, including this concrete class, returns null.
        /// </summary>
        public object GetService(System.Type serviceType)
        {
            var result = serviceType == typeof(IServerConfigurationDataHandler) ? this : null;
            return result;
        }
    }
}
