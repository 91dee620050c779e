namespace Siemens.Welrator.OpcUa.BusinessLogic.Services.NodeServices {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using JetBrains.Annotations;
    using Siemens.Automation.ObjectFrame;
    using Siemens.Welrator.OpcUa.Base.Parser;
    using Siemens.Welrator.OpcUa.Base.Types;
    using Siemens.Welrator.OpcUa.BusinessLogic.Base;
    using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
    using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
    using Siemens.Welrator.OpcUa.BusinessLogic.Notifications;
    using Siemens.Welrator.OpcUa.BusinessLogic.StructureService;

    /// <summary>
    /// Base class for server service classes which provide the children nodes for the tree structure.
    /// </summary>
    /// <remarks>The following service classes are derived from this base class:
    ///   <list type="bullet">
    ///        <item><see cref="ServerInterfaceListsNodeService"/></item>
    ///        <item><see cref="ServerInterfaceListNodeService"/></item>
    ///        </list>
    /// </remarks>
    internal abstract class ServerListNodeServiceBase
    {
        /// <summary>
        /// Id od the core object which stores the dynamic data, for whichs the service class is created.
        /// </summary>
        protected readonly string m_ConfigurationObjectId;

        protected readonly IServiceFactory m_ServiceFactory;

        /// <summary>
        /// Handler which manages the dynamic data.
        /// </summary>
        protected readonly IServerConfigurationDataHandler m_ServerConfigurationDataHandler;

        /// <summary>
        /// OPC UA server interface notification.
        /// </summary>
        protected IOpcUaServerInterfaceNotificationService m_OpcUaServerInterfaceNotification;

        /// <inheritdoc cref="IObjectFrameNavigationService"/>
        protected IObjectFrameNavigationService m_ObjectFrameNavigationService;

        /// <summary>
        /// Factory for the dynamic data handler object. Those objects hold the data defining the server dynamically
        /// and are used to create the corresponding nodes in the navigator tree.
        /// </summary>
        protected IServerInterfaceListHandlerFactory m_ServerInterfaceListHandlerFactory;

        /// <summary>
        /// Constructor for creation of service class object.
        /// </summary>
        /// <param name="configurationObjectId">Id of core object which stores the dynamic data representing the server,
        /// for which the service class is created.</param>
        /// <param name="opcUaService">The application service of the <see cref="IOpcUaService"/>.</param>
        protected ServerListNodeServiceBase(string configurationObjectId, IOpcUaService opcUaService)
        {
            // A null service leaves every field null, so ServerConfigurationObject returns null
            // and the create methods throw on first use.
            if (opcUaService == null)
            {
                return;
            }

            // A null or empty id also leaves the object unconfigured; the handler lookup and
            // factory are never built for an id that cannot name a core object.
            if (string.IsNullOrEmpty(configurationObjectId))
            {
                return;
            }

            m_ConfigurationObjectId = configurationObjectId;
            m_ServiceFactory = opcUaService.ServiceFactory;
            // The cast yields null when the found handler is not a server configuration handler;
            // the factory is still created with that null handler.
            m_ServerConfigurationDataHandler =
                opcUaService.FindDataHandler(configurationObjectId) as IServerConfigurationDataHandler;
            m_ServerInterfaceListHandlerFactory =
                new ServerInterfaceListHandlerFactory(m_ServerConfigurationDataHandler, opcUaService);
            // The notification and navigation services are fetched last because they depend on
            // m_ServiceFactory being assigned first.
            m_OpcUaServerInterfaceNotification = m_ServiceFactory.GetService<IOpcUaServerInterfaceNotificationService>();
            m_ObjectFrameNavigationService = m_ServiceFactory.GetService<IObjectFrameNavigationService>();
        }

        /// <summary>
        /// Core object representing the OPC UA server configuration. This object stores the dynamic data for this server.
        /// </summary>
        protected ICoreObject ServerConfigurationObject
        {
            get
            {
                // The core object is looked up on every access rather than cached, and the result
                // is null when the constructor skipped setup.
                return m_ObjectFrameNavigationService?.LookupCoreObject(m_ConfigurationObjectId);
            }
        }

        /// <summary>
        /// Creates the server interface list handler based on the exporter result file content.
        /// </summary>
        /// <param name="opcParser">Uses the parsed first class content of an opc exporter file.</param>
        /// <param name="coreObjectId">Id of the core object for the creation of the <see cref="IInterfaceListHandler"/> object.</param>
        protected IInterfaceListHandler CreateServerInterfaceListHandler(
            IUaXmlParser opcParser, [NotNull] string coreObjectId)
        {
            // get all instances of type object with ParentNodeId="i=85" - see base class UaNodeSet and subclasses property "Roots"
            List<UaInstance> serverConfiguration = opcParser.UaNodeSet?.Roots.OfType<UaInstance>().ToList();
            // A parser without a node set gives a null list here, so no handler is created for an
            // empty or unparsed file.
            if (serverConfiguration == null)
            {
                return null;
            }

            // With no root instances there is nothing to place under the interface list, so no
            // empty handler is returned either.
            if (serverConfiguration.Count <= 0)
            {
                return null;
            }

            // get the UaNodeSet which contains the UaReference children of a node to find out the children of an UaDataServerNode.
            UaNodeSet emitterResultUaNodeSet = opcParser.UaNodeSet;

            // create the interface list handler which is contained by the UaDataServerNode.
            IInterfaceListHandler interfaceListHandler = this.CreateInterfaceListHandler(
                ServerInterfaceListTypes.Types.Interface, coreObjectId, string.Empty);
            // The handler is created before any node is built, so a failed creation returns before
            // UaDataServerNode objects are constructed.
            if (interfaceListHandler == null)
            {
                return null;
            }

            // create the UaDataServerNode.
            foreach (UaInstance uaInstance in serverConfiguration)
            {
                // Each root instance becomes one UaDataServerNode added in the parser's root
                // order; the whole node set is passed so each node can resolve its own child
                // references.
                interfaceListHandler.AddNode(
                    new UaDataServerNode(
                        emitterResultUaNodeSet,
                        uaInstance,
                        m_ServiceFactory,
                        m_ConfigurationObjectId,
                        null));
            }

            return interfaceListHandler;
        }

        /// <summary>
        /// Creates the corresponding ServerInterfaceListHandler with the server interface list handler factory object.
        /// </summary>
        /// <returns>The server interface list handler.</returns>
        protected IInterfaceListHandler CreateInterfaceListHandler(
            ServerInterfaceListTypes.Types type, string coreObjectId, string name)
        {
            // Throws when the constructor returned early, because the factory is only assigned
            // after both arguments are valid.
            return m_ServerInterfaceListHandlerFactory.CreateInterfaceListHandler(type, coreObjectId, name);
        }
    }
}
