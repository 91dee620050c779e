/*
 * Routes the interface node lists of a server configuration into its data handler and builds
 * Simatic node list handlers for it. The store operations look up the data handler for
 * m_ConfigurationObjectId and act only when it is a ServerConfigurationDataHandler, passing the
 * list on to SetNodes, SetWelratorInterfaceNodes, SetExtensions or AdjustLocalData. The creation
 * operations first try to create a core list object of the Simatic node list type and name and key
 * the new handler after it. When no core object is created, they fall back to the configuration
 * object's name and id. The node-adding variants then either append the given nodes or insert them
 * at consecutive positions from a start index, while find-or-create requests are answered by the
 * Simatic list node service obtained through the list node factory.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.Events;
using Siemens.Automation.ObjectFrame.Extensions;
using Siemens.Automation.ObjectFrame.Interfaces;
using Siemens.Welrator.OpcUa.BusinessLogic.Base;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
using Siemens.Welrator.OpcUa.BusinessLogic.Factories;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Services.NodeServices
{
    /// <summary>
    /// Service to manage and assign the interface node lists of the server configuration.
    /// </summary>
    internal class ServerInterfaceListNodeService : ListNodeServiceBaseForServerInterface, IServerInterfaceListNodeService
    {
        #region Constants
        /// <summary>
        /// Selects the store path in TryStoreInterfaceListHandler: a list of the Interface type is
        /// handed to the data handler's SetNodes.
        /// </summary>
        private const ServerInterfaceListTypes.Types c_InterfaceNodelist = ServerInterfaceListTypes.Types.Interface;
        /// <summary>
        /// A list of the SimaticNodeList type is handed to the data handler's
        /// SetWelratorInterfaceNodes instead.
        /// </summary>
        private const ServerInterfaceListTypes.Types c_SimaticNodeList = ServerInterfaceListTypes.Types.SimaticNodeList;
        #endregion

        #region Constructor
        /// <summary>
        /// Only forwards both arguments to the base class; the fields used below
        /// (m_ConfigurationObjectId, m_ServiceFactory, m_ObjectFrameNavigationService) are read
        /// here but never assigned in this class.
        /// </summary>
        public ServerInterfaceListNodeService(string configurationObjectId,
            Siemens.Welrator.OpcUa.BusinessLogic.Base.IOpcUaService opcUaService)
          : base(configurationObjectId, opcUaService)
        {
        }
        #endregion

        #region IServerInterfaceListNodeService Members
        /// <summary>
        /// Dispatches on the list type with two separate checks; because the two constants hold
        /// different enum values, at most one branch runs, and any other list type stores nothing.
        /// </summary>
        void IServerInterfaceListNodeService.TryStoreInterfaceListHandler(IInterfaceListHandler listHandler,
                                                            ServerInterfaceListTypes.Types listTypes)
        {
            if (listTypes == c_SimaticNodeList)
            {
                TryStoreSimaticInterfaceListHandler(listHandler);
            }
            if (listTypes == c_InterfaceNodelist)
            {
                TryStoreServerInterfaceListHandler(listHandler);
            }
        }

        /// <summary>
        /// Forwards a block rename (new name, old name and id) to the configuration's data handler;
        /// when no data handler is found, or it is not a ServerConfigurationDataHandler, the call
        /// has no effect.
        /// </summary>
        void IServerInterfaceListNodeService.TryAdjustLocalData(string blockName, string oldBlockName, string id)
        {
            var dataHandler = TryFindDatahandler(m_ConfigurationObjectId);
            if (dataHandler == null)
            {
                return;
            }
            var plcDataHandler = dataHandler as ServerConfigurationDataHandler;
            plcDataHandler?.AdjustLocalData(blockName, oldBlockName, id);
        }


        /// <summary>
        /// Stores the Welrator extensions taken from the list handler's IServerSimaticExtensions
        /// service; a null listHandler yields null extensions through the null-conditional call and
        /// so takes the fallback below.
        /// </summary>
        void IServerInterfaceListNodeService.TryStoreInterfaceExtensions(IInterfaceListHandler listHandler)
        {
            var dataHandler = TryFindDatahandler(m_ConfigurationObjectId);
            var extensions = listHandler?.GetService<IServerSimaticExtensions>();
            // When either the data handler or the extensions are missing, the list handler itself
            // is stored as the Welrator interface node list instead; if the data handler was the
            // missing piece, that fallback looks it up again, finds nothing and returns without
            // effect.
            if (dataHandler == null || extensions == null)
            {
                TryStoreSimaticInterfaceListHandler(listHandler);
                return;
            }
            var plcDataHandler = dataHandler as ServerConfigurationDataHandler;
            plcDataHandler?.SetExtensions(extensions.WelratorExtensions);
        }


        /// <summary>
        /// The list name comes from the core object behind this service's own
        /// m_ConfigurationObjectId, while the handler is keyed by the id passed in, so name and id
        /// can belong to different objects.
        /// </summary>
        IInterfaceListHandler IServerInterfaceListNodeService.TryCreateEmptySimaticList(string configurationObjectId)
        {
            return TryCreateInterfaceListHandler(GetListName(), configurationObjectId, ServerInterfaceListTypes.Types.SimaticNodeList);
        }

        /// <summary>
        /// Delegates to the base class with the caller's id rather than m_ConfigurationObjectId.
        /// </summary>
        IInterfaceListHandler IServerInterfaceListNodeService.TryRecreateSimaticListHandler(string configurationObjectId)
        {
            return TryRecreateWelratorListHandler(configurationObjectId);
        }

        /// <summary>
        /// Delegates the lookup to the base class with the caller's id rather than
        /// m_ConfigurationObjectId.
        /// </summary>
        IInterfaceListHandler IServerInterfaceListNodeService.TryFindSimaticList(string configurationObjectId)
        {
            return TryFindWelratorListHandler(configurationObjectId);
        }

        /// <summary>
        /// Both overloads resolve the list through the Simatic list node service; the same handler
        /// is returned and written to the out parameter.
        /// </summary>
        IInterfaceListHandler IServerInterfaceListNodeService.TryCreateOrFindServerInterfaceList(IReadOnlyList<UaDataNode> nodes, int startIndex, string nodeName, out IInterfaceListHandler newServerInterfaceListHandler)
        {
            return TryCreateOrFindServerInterfaceImpl(nodes, startIndex, nodeName,out newServerInterfaceListHandler);
        }

        IInterfaceListHandler IServerInterfaceListNodeService.TryCreateOrFindServerInterfaceList(IReadOnlyList<UaDataSimaticNode> nodes
                                                                                                                              , int startIndex
                                                                                                                              , string nodeName
                                                                                                                              , out IInterfaceListHandler newServerInterfaceListHandler)
        {
            return TryCreateOrFindServerInterfaceImpl(nodes, startIndex, nodeName, out newServerInterfaceListHandler);
        }

        IInterfaceListHandler IServerInterfaceListNodeService.TryCreateNewSimaticList(out IInterfaceListHandler newInterfaceListHandler)
        {
            return TryCreateNewSimaticImpl(out newInterfaceListHandler);
        }

        IInterfaceListHandler IServerInterfaceListNodeService.TryCreateNewSimaticListAndAddNodes(IReadOnlyList<UaDataSimaticNode> nodes,
                                                                                    int startIndex,
                                                                                    string nodeName,
                                                                                    out IInterfaceListHandler newServerInterfaceListHandler)
        {
            return TryCreateNewSimaticListAndAddNodesImpl(nodes, startIndex, nodeName, out newServerInterfaceListHandler);
        }

        IInterfaceListHandler IServerInterfaceListNodeService.TryCreateNewSimaticListAndAddNodes(IReadOnlyList<UaDataNode> nodes, 
                                                                                    int startIndex, 
                                                                                    string nodeName, 
                                                                                    out IInterfaceListHandler newServerInterfaceListHandler)
        {
            return TryCreateNewSimaticListAndAddNodesImpl(nodes, startIndex, nodeName, out newServerInterfaceListHandler);
        }


        IInterfaceListHandler IServerInterfaceListNodeService.TryCreateNewSimaticListAndAddNodes(IReadOnlyList<ListDataNode> nodes,
                                                                                    int startIndex,
                                                                                    string nodeName,
                                                                                    out IInterfaceListHandler newServerInterfaceListHandler)
        {
            return TryCreateNewSimaticListAndAddNodesImpl(nodes, startIndex, nodeName, out newServerInterfaceListHandler);
        }
        #endregion

        #region Private Members

      
        /// <summary>
        /// Gets the list node factory, points it at m_ConfigurationObjectId, then asks its Simatic
        /// list node service for the current interface handler. SetConfigurationId is called before
        /// the service is requested, so the handler is fetched only after the factory has been
        /// given this configuration id. Every step is null-conditional, so a missing factory,
        /// service or handler yields null in both the return value and the out parameter.
        /// </summary>
        private IInterfaceListHandler TryCreateOrFindServerInterfaceImpl(IReadOnlyList<UaDataNode> nodes
                                                                                        , int startIndex
                                                                                        , string nodeName
                                                                                        , out IInterfaceListHandler newServerInterfaceListHandler)
        {
            var serviceFactory = m_ServiceFactory?.GetService<IListNodeFactoryService>();
            serviceFactory?.SetConfigurationId(m_ConfigurationObjectId);
            var simaticListHandler = serviceFactory?.GetService<ISimaticListNodeService>()?.GetInterfaceHandler();
            newServerInterfaceListHandler = simaticListHandler;
            return simaticListHandler;
        }

        /// <summary>
        /// Resolves the handler exactly as the UaDataNode overload above does, through the
        /// factory's Simatic list node service.
        /// </summary>
        private IInterfaceListHandler TryCreateOrFindServerInterfaceImpl(IReadOnlyList<UaDataSimaticNode> nodes
                                                                                        , int startIndex
                                                                                        , string nodeName
                                                                                        , out IInterfaceListHandler newServerInterfaceListHandler)
        {
            var serviceFactory = m_ServiceFactory?.GetService<IListNodeFactoryService>();
            serviceFactory?.SetConfigurationId(m_ConfigurationObjectId);
            var simaticListHandler = serviceFactory?.GetService<ISimaticListNodeService>()?.GetInterfaceHandler();
            newServerInterfaceListHandler = simaticListHandler;
            return simaticListHandler;
        }


        /// <summary>
        /// Creates a core list object of the Simatic node list type and builds the handler from it;
        /// the out parameter and the return value are always the same reference, null included.
        /// </summary>
        private IInterfaceListHandler TryCreateNewSimaticImpl(out IInterfaceListHandler newServerInterfaceListHandler)
        {
            var coreObject = CreateCoreList(ServerInterfaceListTypes.Types.SimaticNodeList);
            var listName = GetListName();
            var id = m_ConfigurationObjectId;
            // Without a core object the handler falls back to the configuration object's name
            // (empty string if it cannot be looked up) and to m_ConfigurationObjectId as its id.
            if (coreObject != null)
            {
                listName = coreObject.GetName();
                // The core object's Id is turned into text because TryCreateInterfaceListHandler
                // takes the id as a string.
                id = coreObject.Id.ToString();
            }

            newServerInterfaceListHandler = TryCreateInterfaceListHandler(listName, id, ServerInterfaceListTypes.Types.SimaticNodeList);
            return newServerInterfaceListHandler;
        }


        /// <summary>
        /// Method to acquire now a server interface list and add plc interface nodes
        /// to the newly discovered interface node list.
        /// </summary>
        private IInterfaceListHandler TryCreateNewSimaticListAndAddNodesImpl(IReadOnlyList<UaDataNode> nodes
                                                                            , int startIndex
                                                                            , string nodeName
                                                                            , out IInterfaceListHandler newServerInterfaceListHandler)
        {
            // Name and id are chosen exactly as in TryCreateNewSimaticImpl: those of the new core
            // object when one is created, otherwise those of the configuration object.
            var coreObject = CreateCoreList(ServerInterfaceListTypes.Types.SimaticNodeList);
            var listName = GetListName();
            var id = m_ConfigurationObjectId;
            if (coreObject != null)
            {
                listName = coreObject.GetName();
                id = coreObject.Id.ToString();
            }

            newServerInterfaceListHandler = TryCreateInterfaceListHandler(listName, id, ServerInterfaceListTypes.Types.SimaticNodeList);
            // A null handler ends the call with null in both the return value and the out
            // parameter, and no node is added.
            if (newServerInterfaceListHandler == null)
            {
                return null;
            }

            // The element count is read once, before any node is added, so the comparison below
            // uses the size of the list as it was created.
            var numberOfExistingElements = newServerInterfaceListHandler.NumberOfElements();
            var currentIndex = startIndex;

            // Example: with 3 existing elements, startIndex 5 appends every node at the end;
            // startIndex 3 takes the insert path and gives two nodes positions 3 and 4, and
            // startIndex 1 gives them positions 1 and 2.
            if (currentIndex > numberOfExistingElements)
            {
                // if the amount of indices is bigger than the amount of existing elements then
                // we don't want to insert the nodes at specified indices but append.
                foreach (var uaDataNode in nodes)
                {
                    newServerInterfaceListHandler.AddNode(uaDataNode);
                }
                return newServerInterfaceListHandler;
            }
            // Nodes keep their input order; currentIndex is post-incremented, so each node gets
            // the position right after the previous one. An empty node list adds nothing and still
            // returns the handler.
            foreach (var uaDataNode in nodes)
            {
                newServerInterfaceListHandler.AddNode(uaDataNode, currentIndex++);
            }

            return newServerInterfaceListHandler;
        }

        /// <summary>
        /// Method to acquire now a server interface list and add plc interface nodes
        /// to the newly discovered interface node list.
        /// </summary>
        private IInterfaceListHandler TryCreateNewSimaticListAndAddNodesImpl(IReadOnlyList<UaDataSimaticNode> nodes
                                                                            , int startIndex
                                                                            , string nodeName
                                                                            , out IInterfaceListHandler newServerInterfaceListHandler)
        {
            // Same steps as the UaDataNode overload; only the node type handed to AddNode differs.
            var coreObject = CreateCoreList(ServerInterfaceListTypes.Types.SimaticNodeList);
            var listName = GetListName();
            var id = m_ConfigurationObjectId;
            if (coreObject != null)
            {
                listName = coreObject.GetName();
                id = coreObject.Id.ToString();
            }

            newServerInterfaceListHandler = TryCreateInterfaceListHandler(listName, id, ServerInterfaceListTypes.Types.SimaticNodeList);
            if (newServerInterfaceListHandler == null)
            {
                return null;
            }

            var numberOfExistingElements = newServerInterfaceListHandler.NumberOfElements();
            var currentIndex = startIndex;

            // Append when the start index lies beyond the current element count, otherwise insert
            // from startIndex on; a start index equal to the count takes the insert path.
            if (currentIndex > numberOfExistingElements)
            {
                // if the amount of indices is bigger than the amount of existing elements then
                // we don't want to insert the nodes at specified indices but append.
                foreach (var uaDataNode in nodes)
                {
                    newServerInterfaceListHandler.AddNode(uaDataNode);
                }
                return newServerInterfaceListHandler;
            }
            // Each node is placed at the next consecutive index starting from startIndex, in input
            // order.
            foreach (var uaDataNode in nodes)
            {
                newServerInterfaceListHandler.AddNode(uaDataNode, currentIndex++);
            }

            return newServerInterfaceListHandler;
        }

        /// <summary>
        /// Method to acquire now a server interface list and add plc interface nodes
        /// to the newly discovered interface node list.
        /// </summary>
        private IInterfaceListHandler TryCreateNewSimaticListAndAddNodesImpl(IReadOnlyList<ListDataNode> nodes
                                                       , int startIndex
                                                       , string nodeName
                                                       , out IInterfaceListHandler newServerInterfaceListHandler)
        {
            // Same steps for ListDataNode items: create the core list, build the handler from its
            // name and id or from the configuration's, then append or insert.
            var coreObject = CreateCoreList(ServerInterfaceListTypes.Types.SimaticNodeList);
            var listName = GetListName();
            var id = m_ConfigurationObjectId;
            if (coreObject != null)
            {
                listName = coreObject.GetName();
                id = coreObject.Id.ToString();
            }

            newServerInterfaceListHandler = TryCreateInterfaceListHandler(listName, id, ServerInterfaceListTypes.Types.SimaticNodeList);
            if (newServerInterfaceListHandler == null)
            {
                return null;
            }

            // Count taken before any insertion, as in the other overloads, so the nodes added here
            // do not affect the append-or-insert choice.
            var numberOfExistingElements = newServerInterfaceListHandler.NumberOfElements();
            var currentIndex = startIndex;

            if (currentIndex > numberOfExistingElements)
            {
                // if the amount of indices is bigger than the amount of existing elements then
                // we don't want to insert the nodes at specified indices but append.
                foreach (var uaDataNode in nodes)
                {
                    newServerInterfaceListHandler.AddNode(uaDataNode);
                }
                return newServerInterfaceListHandler;
            }
            foreach (var uaDataNode in nodes)
            {
                // Consecutive positions from startIndex; with startIndex 0 and three nodes they
                // land at 0, 1 and 2.
                newServerInterfaceListHandler.AddNode(uaDataNode, currentIndex++);
            }

            return newServerInterfaceListHandler;
        }


        /// <summary>
        /// Looks up the core object for m_ConfigurationObjectId through the navigation service; a
        /// missing service or object gives an empty string, never null.
        /// </summary>
        private string GetListName()
        {
            var coreObject = m_ObjectFrameNavigationService?.LookupCoreObject(m_ConfigurationObjectId);
            if (coreObject != null)
            {
                return coreObject.GetName();
            }

            return string.Empty;
        }

        /// <summary>
        /// Used both by the SimaticNodeList branch and as the fallback in
        /// TryStoreInterfaceExtensions; it does nothing unless the data handler exists and is a
        /// ServerConfigurationDataHandler.
        /// </summary>
        private void TryStoreSimaticInterfaceListHandler(IInterfaceListHandler listHandler)
        {
            var dataHandler = TryFindDatahandler(m_ConfigurationObjectId);
            if (dataHandler == null)
            {
                return;
            }
            var plcDataHandler = dataHandler as ServerConfigurationDataHandler;
            plcDataHandler?.SetWelratorInterfaceNodes(listHandler);
        }

        /// <summary>
        /// Stores the Interface list through SetNodes under the same data handler rules as the
        /// Simatic store: no handler, or a handler of another type, means no effect.
        /// </summary>
        private void TryStoreServerInterfaceListHandler(IInterfaceListHandler listHandler)
        {
            var dataHandler = TryFindDatahandler(m_ConfigurationObjectId);
            if (dataHandler == null)
            {
                return;
            }
            var plcDataHandler = dataHandler as ServerConfigurationDataHandler;
            plcDataHandler?.SetNodes(listHandler);
        }
        #endregion
    }
}
