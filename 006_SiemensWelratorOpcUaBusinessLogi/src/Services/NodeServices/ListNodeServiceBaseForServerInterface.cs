using Siemens.Automation.ObjectFrame.Extensions;
using Siemens.Welrator.OpcUa.BusinessLogic.Base;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
using Siemens.Welrator.OpcUa.BusinessLogic.Notifications;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Services.NodeServices
{
    /// <summary>
    /// Provides the implementations to get the server interface data handlers by interface name and object id
    /// </summary>
    internal abstract class ListNodeServiceBaseForServerInterface : CommonListNodeServiceBase
    {
        /// <summary>
        /// The server interface list  handler factory
        /// </summary>
        protected readonly IServerInterfaceListHandlerFactory m_ServerInterfaceListHandlerFactory;
        /// <summary>
        /// The server configuration data handler
        /// </summary>
        protected readonly IServerConfigurationDataHandler m_ServerConfigurationDataHandler;
        /// <summary>
        /// The server interface notification service
        /// </summary>
        protected IOpcUaServerInterfaceNotificationService m_ServerInterfaceNotification;
        /// <summary>
        /// Constructor
        /// </summary>
        protected ListNodeServiceBaseForServerInterface(string configurationObjectId, IOpcUaService opcUaService) : base(configurationObjectId, opcUaService)
        {
            // The cast yields null when the data handler found for this id is not a server
            // configuration handler; the factory is then built with null.
            m_ServerConfigurationDataHandler = opcUaService.FindDataHandler(configurationObjectId) as IServerConfigurationDataHandler;
            m_ServerInterfaceListHandlerFactory = new ServerInterfaceListHandlerFactory(m_ServerConfigurationDataHandler, opcUaService);
            m_ServerInterfaceNotification = m_ServiceFactory.GetService<IOpcUaServerInterfaceNotificationService>();
        }

        /// <summary>
        /// Finds the data handler by core object id
        /// </summary>
        protected IDataHandler TryFindDatahandler(string configurationObjectId)
        {
            return m_OpcUaService?.FindDataHandler(configurationObjectId);
        }

        /// <summary>
        /// Tries to recreate the opc ua welrator list handler by the core object id of the interface. This method is intended for handling specific WelratorListHandler with interface name specified. This is a fail fast method, and will quickly fail if no matching object id of the interface exists.
        /// </summary>
        protected IInterfaceListHandler TryRecreateWelratorListHandler(string configurationObjectId)
        {
            // Recreation happens only when an existing handler for this id could be disposed; if
            // none was registered, null is returned at once without reading stored data.
            if (m_ServerInterfaceListHandlerFactory.TryDisposeServerInterfaceListHandlerByCoreObjectId(configurationObjectId))
            {
                // Stored data takes precedence over building a fresh list; a new Welrator node
                // list is created only when nothing was stored.
                var dataMigrationHandler = TryReadStoredData();
                if (dataMigrationHandler == null)
                {
                    var interfaceName = GetInterfaceName(configurationObjectId);
                    // Without a name for the core object no handler can be created, so an empty or
                    // missing name ends the attempt.
                    if (string.IsNullOrEmpty(interfaceName)) { return null; }

                    return TryCreateInterfaceListHandler(interfaceName, configurationObjectId, ServerInterfaceListTypes.Types.SimaticNodeList);
                }

                return dataMigrationHandler;
            }
            return null;
        }

        /// <summary>
        /// This method returns the welrator list node handler(interface list), if the handler does not exist, the stored interface list is read. So, if you want the service create a new welrator node list handler, use the 'TryRecreateWelratorListHandler(string coreObjectId)' method.
        /// </summary>
        /// <param name="configurationObjectId">configurationObjectId</param>
        protected IInterfaceListHandler TryFindWelratorListHandler(string configurationObjectId)
        {
            // Unlike TryFindInterfaceListHandler, a miss here falls back to the stored interface
            // list instead of returning null.
            if (m_ServerInterfaceListHandlerFactory.TryGetByCoreId(configurationObjectId, out var interfaceListHandler))
            {
                return interfaceListHandler;
            }
            return TryReadStoredData();
        }

        /// <summary>
        /// This method can be used to get and interface list handler by matching core object id.
        /// </summary>
        /// <param name="configurationObjectId">the core object id</param>
        /// <returns>the IInterfaceListHandler</returns>
        protected IInterfaceListHandler TryFindInterfaceListHandler(string configurationObjectId)
        {
            if (m_ServerInterfaceListHandlerFactory.TryGetByCoreId(configurationObjectId, out var serverHandler))
            {
                return serverHandler;
            }
            return null;
        }

        /// <summary>
        /// Try to Read the stored data 
        /// </summary>
        protected IInterfaceListHandler TryReadStoredData()
        {
            var listNodeFactoryService = m_ServiceFactory.GetService<IListNodeFactoryService>();
            // The configuration id must be set on the factory before asking it for a list node
            // service.
            listNodeFactoryService.SetConfigurationId(m_ConfigurationObjectId);
            var welratorListNodeService = listNodeFactoryService.GetService<ISimaticListNodeService>(m_ConfigurationObjectId);
            var interfaceListHandler = welratorListNodeService.ReadSimaticInterfaceList();

            return interfaceListHandler;
        }

        /// <summary>
        /// Gets the interface list handler of the core object id, or creates one if none exists
        /// </summary>
        protected IInterfaceListHandler TryCreateInterfaceListHandler(string nodeName, string configurationObjectId, ServerInterfaceListTypes.Types interfaceType)
        {
            // An existing handler for the id is returned as is, even if it was created with a
            // different node name or list type.
            if (m_ServerInterfaceListHandlerFactory.TryGetByCoreId(configurationObjectId, out var interfaceListHandler))
            {
                return interfaceListHandler;
            }
            return m_ServerInterfaceListHandlerFactory.CreateInterfaceListHandler(interfaceType, configurationObjectId, nodeName);
        }

        /// <summary>
        /// Creates the core list required
        /// </summary>
        protected Automation.ObjectFrame.ICoreObject CreateCoreList(ServerInterfaceListTypes.Types type)
        {
            // Without a core object creator no list can be created, so null is returned for every
            // type.
            if (m_CoreObjectCreatorService == null)
            {
                return null;
            }
            switch (type)
            {
                case ServerInterfaceListTypes.Types.SimaticNodeList:
                    return m_CoreObjectCreatorService.CreateCoreSimaticNodeList(m_ConfigurationObjectId);
                case ServerInterfaceListTypes.Types.SimaticElementList:
                    return m_CoreObjectCreatorService.CreateCoreSimaticElementNodeList(m_ConfigurationObjectId);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Try get the name of interface
        /// </summary>
        protected string GetInterfaceName(string configObjectId)
        {
            Automation.ObjectFrame.ICoreObject coreObject = m_ServiceFactory?.GetService<IObjectFrameNavigationService>()?.LookupCoreObject(configObjectId);
            // A missing navigation service or unknown id gives an empty name, which callers treat
            // as failure.
            if (coreObject == null) { return string.Empty; }
            return coreObject.GetName();
        }
    }
}
