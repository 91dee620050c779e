/*
 * Manages interface list handlers of an OPC UA server configuration, grouped under string keys
 * such as "Interface". A lists handler is cached at construction from the data handler's server
 * configuration service, and it backs creation, key lookup and node insertion. Lookups and
 * disposal by core object id instead go through the data handler the OPC UA service finds for that
 * id. A group whose last handler is disposed is dropped from its collection.
 */
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using Siemens.Welrator.OpcUa.BusinessLogic.Base;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;

namespace Siemens.Welrator.OpcUa.BusinessLogic
{
    internal class ServerInterfaceListHandlerFactory : IServerInterfaceListHandlerFactory
    {
        #region fields
        private const string s_Interface = "Interface";
        private const string s_WelratorInterface = "Welrator.Interface";
        private readonly IOpcUaService m_OpcUaService;
        private readonly IDataHandler m_DataHandler;
        private IServerInterfaceListsHandler m_ServerInterfaceListsHandler;
        /// <summary>
        /// Never assigned, so it keeps its default value; the id lookups return it as a not-found
        /// marker that callers compare with Equals.
        /// </summary>
        private readonly KeyValuePair<string, List<IInterfaceListHandler>> m_EmptyHandler;
        #endregion

        #region constructors
        /// <summary>
        /// If either argument is null, the constructor returns before storing anything and the
        /// cached lists handler stays null. CreateInterfaceListHandler,
        /// GetServerInterfaceListHandlers and TryAddNodeToServerClientInterface then return null or
        /// false.
        /// </summary>
        public ServerInterfaceListHandlerFactory(
            IDataHandler dataHandler,
            IOpcUaService opcUaService)
        {
            if (dataHandler == null)
            {
                return;
            }

            if (opcUaService == null)
            {
                return;
            }

            m_DataHandler = dataHandler;
            m_OpcUaService = opcUaService;
            CreateServerInterfaceListsHandler();
        }
        #endregion

        #region IServerInterfaceListHandlerFactory
        /// <summary>
        /// True means only that the id was non-empty; it does not report whether a handler was
        /// found and removed.
        /// </summary>
        bool IServerInterfaceListHandlerFactory.TryDisposeServerInterfaceListHandlerByCoreObjectId(string coreObjectId)
        {
            if (string.IsNullOrEmpty(coreObjectId))
            {
                return false;
            }
            DisposeServerInterfaceListHandlerByCoreObjectId(coreObjectId);
            return true;
        }

        /// <summary>
        /// Searches the lists handler of the data handler found for this id, not the cached one;
        /// the out value is null whenever false is returned.
        /// </summary>
        bool IServerInterfaceListHandlerFactory.TryGetByCoreId(string coreObjectId, out IInterfaceListHandler serverInterfaceListHandler)
        {
            serverInterfaceListHandler = null;
            if (string.IsNullOrEmpty(coreObjectId))
            {
                return false;
            }
            serverInterfaceListHandler = FindServerInterfaceListHandlerByCoreObjectId(coreObjectId);
            return serverInterfaceListHandler != null;
        }

        IInterfaceListHandler IServerInterfaceListHandlerFactory.CreateInterfaceListHandler(ServerInterfaceListTypes.Types serverInterfaceType, string coreObjectId, string name)
        {
            // When a cached handler exists, every call clears all of its lists before adding the
            // new one, so earlier lists and their nodes are gone. If no handler can be obtained,
            // the result is null.
            return CreateServerInterfaceListsHandler()?.AddList(serverInterfaceType, coreObjectId, name);
        }

        List<IInterfaceListHandler> IServerInterfaceListHandlerFactory.GetServerInterfaceListHandlers(string what)
        {
            if (m_ServerInterfaceListsHandler == null)
            {
                return null;
            }

            // Returns the handler list of the first group whose key equals what, or null when no
            // key matches.
            return m_ServerInterfaceListsHandler.GetServerInterfaceHandlers.Where(dictionary => dictionary.Key == what).Select(dictionary => dictionary.Value).FirstOrDefault();
        }

        /// <summary>
        /// A node is added only when there is exactly one "Interface" list handler. If no interface
        /// lists exist at all, a default "Welrator.Interface" list is created first. Any other
        /// count returns false.
        /// </summary>
        bool IServerInterfaceListHandlerFactory.TryAddNodeToServerClientInterface(UaDataNode anyNode, [NotNull] string coreObjectId)
        {
            var serverInterfaceListHandler = m_ServerInterfaceListsHandler;

            var serverInterfaceListHandlers = FindServerInterfaceListHandlers();
            if (serverInterfaceListHandlers == null || serverInterfaceListHandlers.Count == 0)
            {
                // The default list is added only when the cached handler reports no Interface node
                // lists. If it reports some, or is null, control falls to the count check below
                // and false is returned.
                var nodeLists = serverInterfaceListHandler?.GetServerInterfaceNodeLists(ServerInterfaceListTypes.Types.Interface);
                if (nodeLists != null && nodeLists.Count == 0)
                {
                    // AddList receives the Welrator.Interface constant and an empty string.
                    // CoreObjectId is then set to the caller's coreObjectId, and the node takes
                    // its Name from its NodeName property before it is added.
                    var serverInterfaceListHandler1 = serverInterfaceListHandler.AddList(ServerInterfaceListTypes.Types.Interface, s_WelratorInterface, string.Empty);
                    anyNode.Name = anyNode.GetPropertyValue("NodeName");
                    serverInterfaceListHandler1.CoreObjectId = coreObjectId;
                    serverInterfaceListHandler1?.AddNode(anyNode);
                    return true;
                }
            }

            // Example: with two Interface handlers the count is 2, so false is returned and no
            // node is added; with exactly one, the node goes to that handler without being
            // renamed.
            if (serverInterfaceListHandlers?.Count != 1)
            {
                return false;
            }

            serverInterfaceListHandlers[0].AddNode(anyNode);
            return true;
        }
        #endregion

        #region helper methods
        private IServerInterfaceListsHandler CreateServerInterfaceListsHandler()
        {
            // A cached handler is reused but emptied first; only a missing cache triggers a fetch
            // from the data handler's server configuration service.
            if (m_ServerInterfaceListsHandler != null)
            {
                m_ServerInterfaceListsHandler.ClearAll();
                return m_ServerInterfaceListsHandler;
            }

            var dataHandler = m_DataHandler?.GetService<IServerConfigurationDataHandler>();
            if (dataHandler == null)
            {
                return m_ServerInterfaceListsHandler;
            }

            m_ServerInterfaceListsHandler = dataHandler.GetServerInterfaceListsHandler();
            return m_ServerInterfaceListsHandler;
        }

        private List<IInterfaceListHandler> FindServerInterfaceListHandlers()
        {
            // Only the cached lists handler is searched, and the first matching group wins.
            var serverInterfaceListsHandler = m_ServerInterfaceListsHandler;
            if (serverInterfaceListsHandler == null)
            {
                return null;
            }
            foreach (var dictionary in serverInterfaceListsHandler.GetServerInterfaceHandlers)
            {
                // The match is against the key "Interface", not against "Welrator.Interface".
                if (dictionary.Key == s_Interface)
                {
                    return dictionary.Value;
                }
            }
            return null;
        }

        /// <summary>
        /// Searches the data handler found for this id, not the cached lists handler. Steps: clear
        /// the matching list handler, remove it from its group, then remove the group entry if empty.
        /// </summary>
        private void DisposeServerInterfaceListHandlerByCoreObjectId(string id)
        {
            var serverConfigurationDataHandler = m_OpcUaService.FindDataHandler(id)?.GetService<IServerConfigurationDataHandler>();
            var serverInterfaceListsHandler = serverConfigurationDataHandler?.GetServerInterfaceListsHandler();

            var serverInterfaceNodeLists = FindServerInterfaceListsHandlerByCoreObjectId(id);
            // KeyValuePair equality compares key and value, so this catches the default marker
            // returned when no data handler or no matching handler was found.
            if (serverInterfaceNodeLists.Equals(m_EmptyHandler))
            {
                return;
            }

            var serverInterfaceHandlerList = serverInterfaceNodeLists.Value;
            if (serverInterfaceHandlerList == null)
            {
                return;
            }

            var serverInterfaceListHandler = FindServerInterfaceListHandlerByCoreObjectId(id);
            if (serverInterfaceListHandler == null)
            {
                return;
            }

            serverInterfaceListHandler.Clear();
            if (serverInterfaceHandlerList.Contains(serverInterfaceListHandler))
            {
                serverInterfaceHandlerList.Remove(serverInterfaceListHandler);
            }

            // The key/value group is removed only once no handlers remain in it.
            if (serverInterfaceHandlerList.Count == 0)
            {
                // Removal goes through the collection of the lists handler found for this id and
                // is skipped if none was found.
                serverInterfaceListsHandler?.GetServerInterfaceHandlers.Remove(serverInterfaceNodeLists);
            }
        }

        /// <summary>
        /// Returns the whole group, key and list, that holds the first handler whose CoreObjectId
        /// equals id, scanning groups and their lists in enumeration order.
        /// </summary>
        private KeyValuePair<string, List<IInterfaceListHandler>> FindServerInterfaceListsHandlerByCoreObjectId(string id)
        {
            var serverInterfaceListsHandler = m_OpcUaService.FindDataHandler(id)?.GetService<IServerConfigurationDataHandler>()?.GetServerInterfaceListsHandler();
            var dictionary = serverInterfaceListsHandler?.GetServerInterfaceHandlers;
            if (dictionary == null)
            {
                return m_EmptyHandler;
            }

            foreach (var list in dictionary)
            foreach (var serverInterfaceListHandler in list.Value)
            {
                if (serverInterfaceListHandler.CoreObjectId.Equals(id))
                {
                    return list;
                }
            }

            return m_EmptyHandler;
        }

        private IInterfaceListHandler FindServerInterfaceListHandlerByCoreObjectId(string id)
        {
            var serverInterfaceListsHandler = m_OpcUaService?.FindDataHandler(id)?.GetService<IServerConfigurationDataHandler>()?.GetServerInterfaceListsHandler();
            // Flattens all handler lists and returns the first handler whose CoreObjectId equals
            // id; returns null if there is no such handler or no data handler is found for the id.
            return serverInterfaceListsHandler?.GetServerInterfaceHandlers.Select(serverInterfaceListHandler => serverInterfaceListHandler.Value).SelectMany(serverListHandlers => serverListHandlers.Where(serverListHandler => serverListHandler.CoreObjectId == id)).FirstOrDefault();
        }
        #endregion
    }
}
