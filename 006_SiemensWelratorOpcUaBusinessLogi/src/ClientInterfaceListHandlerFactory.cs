/*
 * Keeps lists of interface list handlers, grouped under string keys, and looks them up, creates
 * them and clears them. The grouping comes from an IClientInterfaceListsHandler, which is fetched
 * from the data handler's IClientConfigurationDataHandler service and then cached. The constructor
 * stores its two dependencies, resolves the list handler service and makes a first attempt to
 * fetch the lists handler. If either argument is null, every field stays null and most members
 * return null or false. The methods that add lists fetch the lists handler again through
 * CreateClientInterfaceListsHandler, so a handler that was unavailable at construction can still
 * be picked up later. Lookups by id either scan the cached groups (TryGet) or ask the service
 * (TryGetByCoreId, GetInterfaceType).
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Utilities;
using Siemens.Automation.CommonServices;
using Siemens.Automation.DomainServices.Interfaces;
using Siemens.Automation.FrameApplication;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.XRef.BL;
using Siemens.Welrator.OpcUa.BusinessLogic.Base.Application;
using Siemens.Welrator.OpcUa.BusinessLogic.Base.Functions.DataPoint;
using Siemens.Welrator.OpcUa.BusinessLogic.BlockInterfaceChangeFilter;
using Siemens.Welrator.OpcUa.BusinessLogic.Base.Functions.Node;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
using Siemens.Welrator.OpcUa.BusinessLogic.NodeOptimizer.Base;
using Siemens.Welrator.OpcUa.BusinessLogic.NodeVerifier;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.BusinessLogic.Services;
using Siemens.Welrator.OpcUa.BusinessLogic.Verifier;
using Siemens.Welrator.OpcUa.BusinessLogic.Verifier.Base;
using Siemens.Welrator.PlcLanguages.BlockLogic;
using Siemens.Welrator.PlcLanguages.HMILanguage.CSharp.DealWithControls.Data;
using Siemens.Welrator.PlcLanguages.Public.BlockInterface;
using Siemens.Welrator.PlcLanguages.Public.XRef;
using Siemens.Welrator.PlcLanguages.PxPluginInterface.Blob;
using Siemens.Welrator.PlcLanguages.SystemObject;
using Siemens.Welrator.PlcLanguages.Utilities;

namespace Siemens.Welrator.OpcUa.BusinessLogic
{
    class ClientInterfaceListHandlerFactory : IClientInterfaceListHandlerFactory
    {
        /// <summary>
        /// Dictionary key of the group that holds server interface handlers;
        /// FindServerInterfaceListHandlers matches it exactly and case-sensitively.
        /// </summary>
        private const string s_Interface = "Interface";
        private readonly IDataHandler m_DataHandler;
        private readonly IServiceFactory m_ServiceFactory;
        private readonly IClientInterfaceListHandlerService m_ListHandlerService;
        /// <summary>
        /// Not readonly because CreateClientInterfaceListsHandler fills it lazily. It stays null
        /// until a configuration data handler can be resolved.
        /// </summary>
        private IClientInterfaceListsHandler m_ClientInterfaceListsHandler;

        public ClientInterfaceListHandlerFactory(IDataHandler dataHandler, IServiceFactory serviceFactory)
        {
            // An early return leaves m_DataHandler, m_ServiceFactory and m_ListHandlerService
            // null, so the instance then answers most calls with null or false.
            if (dataHandler == null)
            {
                return;
            }

            if (serviceFactory == null)
            {
                return;
            }

            m_DataHandler = dataHandler;
            m_ServiceFactory = serviceFactory;
            m_ListHandlerService = m_ServiceFactory.GetService<IClientInterfaceListHandlerService>();
            CreateClientInterfaceListsHandler();
        }

        /// <summary>
        /// Returns the list stored under the key, compared with == (ordinal, case-sensitive), or
        /// null when no key matches. It reads the cached field only and does not retry fetching the
        /// lists handler.
        /// </summary>
        public List<IInterfaceListHandler> GetClientInterfaceListHandlers(string what)
        {
            if (m_ClientInterfaceListsHandler == null)
            {
                return null;
            }

            return m_ClientInterfaceListsHandler.GetClientInterfaceHandlers
                .Where(dictionary => dictionary.Key == what)
                .Select(dictionary => dictionary.Value)
                .FirstOrDefault();
        }

        public IInterfaceListHandler CreateInterfaceListHandler(ClientInterfaceListTypes.Types clientInterfaceType, string 
            coreObjectId, string name)
        {
            // Returns null when no lists handler can be obtained; otherwise it returns whatever
            // AddList returns for the type, id and name.
            return CreateClientInterfaceListsHandler()?.AddList(clientInterfaceType, coreObjectId, name);
        }
     
        public IInterfaceListHandler AddNodeToListHandler(UaDataNode anyNode, ClientInterfaceListTypes.Types clientInterfaceType)
        {
            // Without a data handler, CreateClientInterfaceListsHandler cannot resolve anything,
            // so the method returns early.
            if (m_DataHandler == null)
            {
                return null;
            }

            // The new list gets an empty core object id and an empty name. The node's Name is then
            // overwritten from its "NodeName" property before the node is added.
            IInterfaceListHandler clientInterfaceListHandler = CreateClientInterfaceListsHandler()?.AddList(clientInterfaceType, "", "");
            anyNode.Name = anyNode.GetPropertyValue("NodeName");
            clientInterfaceListHandler?.AddNode(anyNode);

            return clientInterfaceListHandler;
        }

        public void ClearAll()
        {
            if (m_ClientInterfaceListsHandler == null)
            {
                return;
            }

            IDictionary<string, List<IInterfaceListHandler>> clientHandlerDictionary =
                m_ClientInterfaceListsHandler.GetClientInterfaceHandlers;
            // Each list is emptied in place, so a caller still holding a list from
            // GetClientInterfaceListHandlers sees it empty. The dictionary is cleared only after
            // the loop, because clearing it while enumerating would throw.
            foreach (KeyValuePair<string, List<IInterfaceListHandler>> handler in clientHandlerDictionary)
            {
                handler.Value.Clear();
            }

            clientHandlerDictionary.Clear();
        }

        public ClientInterfaceListTypes.Types GetInterfaceType(string listHandlerId)
        {
            if (string.IsNullOrEmpty(listHandlerId))
            {
                return ClientInterfaceListTypes.Types.None;
            }

            // The service returns the type as text, and EvaluateType maps it case-insensitively.
            // For example, "read" gives Read and an unknown string gives None.
            string interfaceTypeById = m_ListHandlerService.GetClientInterfaceListTypeById(listHandlerId);
            if (string.IsNullOrEmpty(interfaceTypeById))
            {
                return ClientInterfaceListTypes.Types.None;
            }

            return EvaluateType(interfaceTypeById);
        }

        /// <summary>
        /// Linear scan for the "Interface" key. Returns null when there is no lists handler or no
        /// such key.
        /// </summary>
        private List<IInterfaceListHandler> FindServerInterfaceListHandlers()
        {
            if (m_ClientInterfaceListsHandler == null)
            {
                return null;
            }
            foreach (KeyValuePair<string, List<IInterfaceListHandler>> handler in 
                m_ClientInterfaceListsHandler.GetClientInterfaceHandlers)
            {
                if (handler.Key == s_Interface)
                {
                    return handler.Value;
                }
            }

            return null;
        }

        /// <summary>
        /// Handles three cases. If there is no server group, or it is empty, and the lists handler
        /// reports zero Interface node lists, a new Interface list is created and the node is added
        /// to it. If exactly one server handler exists, the node is added to that one. Anything
        /// else returns false, for example two server handlers, or a null lists handler, because
        /// null == 0 is false.
        /// </summary>
        public bool TryAddNodeToServerClientInterface(UaDataNode anyNode)
        {
            IClientInterfaceListsHandler clientInterfaceListHandler = m_ClientInterfaceListsHandler;
            List<IInterfaceListHandler> serverNodeHandlers = FindServerInterfaceListHandlers();
            if (serverNodeHandlers == null || serverNodeHandlers.Count == 0)
            {
                // there is no handler yet -> maybe the server is the first handled type
                if (clientInterfaceListHandler?.GetClientInterfaceNodeLists(ClientInterfaceListTypes.Types.Interface)?.Count == 0)
                {
                    // there are no server nodes yet
                    IInterfaceListHandler handler =
                        clientInterfaceListHandler.AddList(ClientInterfaceListTypes.Types.Interface, "", "");
                    anyNode.Name = anyNode.GetPropertyValue("NodeName");
                    handler?.AddNode(anyNode);
                    return true;
                }
            }
            else
            {
                if (serverNodeHandlers?.Count == 1)
                {
                    // In this branch the node is added without first copying "NodeName" into its
                    // Name.
                    serverNodeHandlers[0].AddNode(anyNode);
                    return true;
                }
            }

            return false;
        }

        public bool TryGetByCoreId(string coreObjectId, out IInterfaceListHandler clientInterfaceListHandler)
        {
            clientInterfaceListHandler = null;
            if (string.IsNullOrEmpty(coreObjectId))
            {
                return false;
            }

            // Delegates the lookup to the service. The result is false for a null or empty id,
            // when the service is missing, or when the service finds nothing.
            clientInterfaceListHandler = m_ListHandlerService?.GetClientInterfaceListHandler(coreObjectId);
            return clientInterfaceListHandler != null;
        }

        public bool ContainsHandlerWithSameName(string clientInterfaceName, IInterfaceListHandler handler)
        {
            // Resolves the service again from the factory rather than using m_ListHandlerService.
            // The result is false when the factory is null.
            IClientInterfaceListHandlerService comparison = m_ServiceFactory?.GetService<IClientInterfaceListHandlerService>();
            return comparison != null && comparison.FindClientInterfaceListHandler(clientInterfaceName, handler);
        }

        public bool TryGet(string listHandlerId, out IInterfaceListHandler clientInterfaceListHandler)
        {
            clientInterfaceListHandler = null;
            if (string.IsNullOrEmpty(listHandlerId))
            {
                return false;
            }

            IClientInterfaceListsHandler clientHandler = m_ClientInterfaceListsHandler;
            if (clientHandler == null)
            {
                return false;
            }

            // Searches every group and returns the first handler whose Id matches exactly; which
            // match comes first depends on the dictionary's enumeration order.
            var dictionary = clientHandler.GetClientInterfaceHandlers;
            foreach (KeyValuePair<string, List<IInterfaceListHandler>> keyValuePair in dictionary)
            {
                foreach (var matchingHandler in keyValuePair.Value
                    .Where(listHandler => listHandler.Id == listHandlerId))
                {
                    clientInterfaceListHandler = matchingHandler;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// This looks the handler id up across all categories, through TryGet.
        /// </summary>
        public bool Contains(string listHandlerId)
        {
            return TryGet(listHandlerId, out _);
        }

        public bool Contains(IInterfaceListHandler listHandler)
        {
            if (listHandler == null)
            {
                return false;
            }

            // Membership is decided by the lists handler itself, and the result is false when no
            // lists handler is available.
            return m_ClientInterfaceListsHandler != null && m_ClientInterfaceListsHandler.Contains(listHandler);
        }

        #region private methods
        /// <summary>
        /// Returns the cached lists handler when present. Otherwise it casts the data handler to
        /// IServiceProvider, resolves IClientConfigurationDataHandler and caches its lists handler.
        /// When the service cannot be resolved it returns null and tries again on the next call.
        /// </summary>
        private IClientInterfaceListsHandler CreateClientInterfaceListsHandler()
        {
            if (m_ClientInterfaceListsHandler != null)
            {
                return m_ClientInterfaceListsHandler;
            }

            IClientConfigurationDataHandler configurationDataHandler =
                (m_DataHandler as IServiceProvider)?.GetService<IClientConfigurationDataHandler>();
            if (configurationDataHandler == null)
            {
                return m_ClientInterfaceListsHandler;
            }
            m_ClientInterfaceListsHandler = configurationDataHandler.GetClientInterfaceListsHandler();
            return m_ClientInterfaceListsHandler;
        }

        private ClientInterfaceListTypes.Types EvaluateType(string type)
        {
            // Only WRITE, READ, METHOD and INTERFACE map to a type after invariant upper-casing.
            // For example, "Interface" gives Interface and "Client" gives None.
            switch (type.ToUpper(CultureInfo.InvariantCulture))
            {
                case "WRITE":
                    return ClientInterfaceListTypes.Types.Write;
                case "READ":
                    return ClientInterfaceListTypes.Types.Read;
                case "METHOD":
                    return ClientInterfaceListTypes.Types.Method;
                case "INTERFACE":
                    return ClientInterfaceListTypes.Types.Interface;
                default:
                    return ClientInterfaceListTypes.Types.None;
            }
        }
        #endregion
    }
}
