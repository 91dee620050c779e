using System;
using System.Collections.Generic;
using System.Linq;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.Notification;
using Siemens.Welrator.OpcUa.BusinessLogic._Interfaces.Grid;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
using Siemens.Welrator.OpcUa.BusinessLogic.Grid;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.Base.Types;
using Siemens.Welrator.OpcUa.Base.Builder;
using Siemens.Welrator.OpcUa.Base.Parser;
using Siemens.Welrator.OpcUa.BusinessLogic.Base;
using Siemens.Welrator.OpcUa.BusinessLogic.Notifications;
using Siemens.Automation.ObjectFrame.Service;
using Siemens.Automation.ObjectFrame.Extensions;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Services.NodeServices
{
    /// <summary>
    /// Handles the SIMATIC interface node list of a server configuration.
    /// </summary>
    internal class SimaticListNodeService : ServerListNodeService, ISimaticListNodeService
    {
        #region Construction

        public SimaticListNodeService(string configurationObjectId, IOpcUaService opcUaService)
            : base(configurationObjectId, opcUaService)
        {
        }

        #endregion

        #region Public methods
        #region ISimaticListNodeService methods
        /// <summary>
        /// Get handler for dictionary entry key 'Simatic OPC UA Interface File'
        /// </summary>
        /// <returns></returns>
        IInterfaceListHandler ISimaticListNodeService.GetInterfaceHandler()
        {
            return GetInterfaceListHandlerImpl();
        }

        /// <summary>
        /// Stores the data in the object.
        /// </summary>
        /// <param name="listHandler">The data handler.</param>
        private void StoreDataInCoreObject(IInterfaceListHandler listHandler)
        {
            var serverInterfaceListNodeService = m_ServiceFactory.GetService<IServerInterfaceListNodeService>();
            serverInterfaceListNodeService?.TryStoreInterfaceListHandler(listHandler, ServerInterfaceListTypes.Types.SimaticNodeList);
            // Without the server interface list service, neither the list nor its extensions are
            // stored. The extensions are written after the list handler.
            if (serverInterfaceListNodeService == null)
            {
                return;
            }
            serverInterfaceListNodeService.TryStoreInterfaceExtensions(GetInterfaceListHandlerImpl());
        }

        /// <summary>
        /// A null node is never deletable. Nodes at the top of the list, or under an object, may be
        /// removed. Members of an array or struct, and nodes under a method or its input and output
        /// arguments, belong to their parent's shape and cannot be removed one by one.
        /// </summary>
        private static bool CanDelete(UaDataSimaticNode node)
        {
            if (node == null)
                return false;

            var parent = node.Parent as UaDataSimaticNode;
            if (parent == null || parent.IsObject)
                return true;
            if (parent.IsArray || parent.IsStruct || parent.IsInputArgument || parent.IsOutputArgument || parent.IsMethod)
                return false;
            return true;
        }

        /// <summary>
        /// Reports whether a node in the instance node tree can be deleted.
        /// </summary>
        /// <param name="row">The instance node that should be checked.</param>
        /// <returns>
        /// <c>true</c> if the node can be deleted, <c>false</c> otherwise.
        /// </returns>
        bool ISimaticListNodeService.CanDelete(IBrowsableRow row)
        {
            return CanDelete(row.GetDataNode<UaDataSimaticNode>());
        }

        /// <summary>
        /// Deletes a node from the instance node tree.
        /// </summary>
        /// <param name="row">The instance node that should be deleted.</param>
        void ISimaticListNodeService.Delete(IBrowsableRow row)
        {
            var sNode = row.GetDataNode<UaDataSimaticNode>();                         //UaInstance
            var pNode = sNode?.Parent as UaDataSimaticNode;                           //parent UaInstance
            // Both the node and its position are checked first, so a refused delete leaves the
            // tree, the rows and the stored data untouched.
            if (sNode == null || CanDelete(sNode) == false)
                return;

            if (pNode != null)
            {
                //parent node is UaInstance
                var lNodes = pNode.GetDataNodesFromExpandedRows();                  //objecttree
                var ifr = pNode.Host as IBrowsableRow;           //object:parNode
                var ifregex = ifr?.GetService<IWelratorInterfaceRow>();              //model:parent
                // Without the expanded-row list or the parent's interface row, nothing is removed
                // and nothing is stored. This keeps the model and the grid from getting out of
                // step.
                if (lNodes == null || ifregex == null)
                    return;
                    
                // The node is removed from the parent's data, then from the expanded-row list,
                // then from the parent's row model, so all three views lose the same child.
                pNode.RemoveNode(sNode);
                lNodes.Remove(sNode);
                ifregex.RemoveChild(row);
            }
            else
            {
                //parent node is root node of list
                var ifr = sNode.Host as IBrowsableRow;
                var ifregex = ifr?.GetService<IWelratorInterfaceRow>();
                // A top-level node has no parent row, so its own row removes itself and the node
                // leaves the list handler directly.
                ifregex?.RemoveSelf(ifr);
                GetInterfaceListHandlerImpl().RemoveNode(sNode);
            }

            // The change is stored after removal on both paths, so the core object always sees the
            // reduced list.
            StoreDataInCoreObject(GetInterfaceListHandlerImpl());
        }

        /// <summary>
        /// Import an interface from a file.<br/>
        /// Remark: This method is running in a modal dialog!
        /// </summary>
        /// <param name="fileName">The filename.</param>
        /// <param name="createNewNode">Can be used for a new node creation process (function as a callback).</param>
        /// <param name="cancelable">Callback to prevent the import process.</param>
        /// <returns>Information about imports success</returns>
        UaNodeSet.ErrorInformation ISimaticListNodeService.ImportInterface(string fileName, 
                                                Action<IEnumerable<IDataNode>, Action,
                                                       Func<UaNodeSet, UaInstance, IDataNode>>createNewNode, 
                                                ICancelable cancelable)
        {
            // A failed read returns null without calling back or notifying anyone.
            var result = ImportInterface(fileName, cancelable);
            if (result == null)
                return null;

            if (createNewNode != null)
                createNewNode(result.Nodes, null, CreateNewNode);

            // The import notification is sent even when the error information reports problems, so
            // listeners get the nodes together with their errors.
            var fileNotification = new ServerInterfaceImportedNotification(m_ConfigurationObjectId,
                fileName, result.Nodes, result.ErrorInformation, false);
            m_OpcUaServerInterfaceNotification?.Notify(fileNotification);

            return result.ErrorInformation;
        }

        /// <summary>
        /// Reads the instance node list for the selected interface.
        /// </summary>
        /// <returns>
        /// The data handler.
        /// </returns>
        IInterfaceListHandler  ISimaticListNodeService.ReadSimaticInterfaceList()
        {
            // The returned handler is null when neither the model nor the file supplies one.
            ReadSimaticInterfaceList(out var list);

            return list;
        }

        /// <summary>
        /// Reads the instance node list for the selected interface.
        /// </summary>
        /// <param name="createNewNode">Can be used for a new node creation process (function as a callback).</param>
        void ISimaticListNodeService.ReadInterfaceList(
                                            Action<IEnumerable<IDataNode>, Action,
                                            Func<UaNodeSet, UaInstance, IDataNode>> createNewNode)
        {
            IInterfaceListHandler list;
            var nodes = ReadInterfaceList(out list);

            // The rebuild notification is sent even when no nodes were read.
            if (nodes != null && createNewNode != null)
                createNewNode(nodes, null, CreateNewNode);

            // Notify server interface rebuild
            m_OpcUaServerInterfaceNotification?.Notify(new RebuildServerInterfaceListNotification());
        }

        /// <summary>
        /// Reloads all instance nodes of the selected interface.
        /// </summary>
        /// <param name="createNewNode">Can be used for a new node creation process (function as a callback).</param>
        void ISimaticListNodeService.RefreshInterfaceList(
                                        Action<IEnumerable<IDataNode>, Action, 
                                               Func<UaNodeSet, UaInstance, IDataNode>> createNewNode)
        {
            var nodes = RefreshInterfaceList();

            // As with reading, the rebuild is announced even when the refresh returned no nodes.
            if (nodes != null && createNewNode != null)
                createNewNode(nodes, null, CreateNewNode);

            // Notify server interface rebuild
            m_OpcUaServerInterfaceNotification?.Notify(new RebuildServerInterfaceListNotification());
        }

        /// <summary>
        /// De serializes the interface list handler from the stream.
        /// </summary>
        /// <param name="emptyGrid">Can be used for handling if list is empty (function as a callback).</param>
        /// <param name="createNewNode">Can be used for a new node creation process (function as a callback).</param>
        void ISimaticListNodeService.UndoRedo(Action emptyGrid, 
                                            Action<IEnumerable<IDataNode>, Action, 
                                                   Func<UaNodeSet, UaInstance, IDataNode>> createNewNode)
        {
            // The notification carries an empty list of configuration object ids.
            var data = new Dictionary<string, object> { {NotificationSet.ConfigurationObjectIds, new List<string>()}};
            // Null or empty stream data means there is nothing to restore, so the grid is emptied.
            // The same UndoRedoFinished notification is still sent on both paths.
            var info = ReadSimaticInterfaceListByStream();
            if (info == null || info.Count == 0)
            {
                // Remove all nodes within the tree
                //
                if (emptyGrid != null)
                    emptyGrid();

                m_OpcUaServerInterfaceNotification?.Notify(new UndoRedoServerInterfaceNotification(ModelChangeTypes.UndoRedoFinished, data));
                return;
            }
            IInterfaceListHandler uaInterfaceList = null;
            // If the data has no list handler entry, no nodes are rebuilt, but the finished
            // notification is still sent.
            if (info.ContainsKey(InterfaceListKey))
                uaInterfaceList = info[InterfaceListKey] as IInterfaceListHandler;

            var list = uaInterfaceList?.GetListNodes().OfType<IDataNode>().ToList();
            if (list != null && createNewNode != null)
                createNewNode(list, null, CreateNewNode);

            // Notify server interface rebuild
            m_OpcUaServerInterfaceNotification?.Notify(new UndoRedoServerInterfaceNotification(ModelChangeTypes.UndoRedoFinished, data));
        }

        /// <summary>
        /// Sets the actual culture information.
        /// </summary>
        /// <param name="uaDataNode">The uaDataNode (sets a reference only to the default nodeset).</param>
        void ISimaticListNodeService.SetCultureInfo(UaDataServerNode uaDataNode)
        {
            var setting = GetCultureUiInfo();

            UaNodeSet uaNodeSet = null;
            // Without a node, the locale goes on the data node set. Otherwise only the node set
            // the given node refers to is changed.
            if (uaDataNode == null)
                uaNodeSet = ReaDataNodeset();
            else
                uaNodeSet = uaDataNode.UaNodeSet as UaNodeSet;

            if (uaNodeSet != null)
                uaNodeSet.DisplayLocale = setting;
        }
        #endregion
        #endregion

        #region Private methods
        /// <summary>
        /// Skip Siemens standard simatic folders
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        private List<object> SkipStandardSimaticFolders(IReadOnlyCollection<object> list)
        {
            // Null from the helper means the folder layout was not recognised, so the list is
            // taken as it stands.
            return GetChildrenOfServerInterfaceFolderHelper(list)                                //Read the simatic.uanode (OPC UA server interface folder)
                   ?? list.Cast<object>().ToList();                                       //Read the user.uanode
        }

        /// <summary>
        /// Keeps only nodes whose NodeId is numeric and whose global namespace index is not the
        /// Siemens default one. Nodes without a UaInstance are dropped too.
        /// </summary>
        private bool IsValid(UaDataNode node)
        {
            var n = node.UaInstance as UaInstance;
            return n != null && n.NodeId.IdType == NodeId.IdentifierType.Numeric && !(n.NodeId.GlobalNSIndex == BuilderDefines.SiemensDefaultNsIndex);
        }

        /// <summary>
        /// Only the first top-level entry and its first child are inspected, because both loops
        /// return on their first pass. Every entry must be a UaDataSimaticNode, since the foreach
        /// casts each one. An empty list, a non-folder, or a folder without children gives null.
        /// The caller then keeps the whole list unchanged.
        /// </summary>
        private List<object> GetChildrenOfServerInterfaceFolderHelper(IReadOnlyCollection<object> list)
        {
            foreach (UaDataSimaticNode ex in list)
            {
                if (!ex.IsFolder || !ex.HasChildren)
                    return null;
                var coll = new List<object>();
                foreach (var cl in ex.Children)
                {
                    if (!(cl is UaDataSimaticNode nex) || !nex.IsFolder)
                        return null;

                    // If the first child folder holds no valid nodes, an empty list is returned
                    // rather than null, so the caller ends up with no list nodes at all.
                    foreach (var online in cl.Children.Where(IsValid))
                    {
                        coll.Add(online);
                    }
                    return coll;
                }
            }
            return null;
        }

        /// <summary>
        /// Reads the instance node list for the selected interface.
        /// </summary>
        /// <param name="list">The data handler.</param>
        /// <returns>A list of nodes.</returns>
        private List<UaDataSimaticNode> ReadSimaticInterfaceList(out IInterfaceListHandler list)
        {
            // A list handler already in the model is used first. The file is read only when none
            // exists.
            if (HasInterfaceList(out list))
                return ReadListNodes(list);

            // Read the interface tree from file
            //
            var info = ReadSimaticInterfaceListByStream();
            if (info == null)
                return null;

            IInterfaceListHandler uaInterfaceList = null;
            if (info.ContainsKey(InterfaceListKey))
                uaInterfaceList = info[InterfaceListKey] as IInterfaceListHandler;
            // An error dictionary or an empty result has no list handler entry, so null is
            // returned and the out parameter stays null.
            if (uaInterfaceList == null)
                return null;

            // Standard folders are stripped before the core object id is set and before the nodes
            // are handed out.
            uaInterfaceList.SetListNodes(SkipStandardSimaticFolders(uaInterfaceList.GetListNodes()));
            list = uaInterfaceList;
            uaInterfaceList.CoreObjectId = GetCoreObjectIdForServerInterface();
            return uaInterfaceList.GetListNodes().OfType<UaDataSimaticNode>().ToList();
        }

        /// <summary>
        /// De serializes the interface list handler from the stream.
        /// </summary>
        /// <returns>Null if no file was loaded, otherwise the dictionary contains a <see cref="InterfaceListKey"/> with the list handler as object.</returns>
        private Dictionary<string, object> ReadSimaticInterfaceListByStream()
        {
            // Returns an error dictionary when the configuration cannot be read. It returns an
            // empty dictionary when no handler could be built.
            var result = new Dictionary<string, object>();

            // Read data from modified interface management
            //
            if (!ReadConfiguration(out var outParser))
                return ErrorDictionary(outParser);

            // Read SIMATIC Interface File
            //
            var list = CreateSimaticInterfaceListHandler(outParser, m_ConfigurationObjectId);
            if (list == null)
                return result;

            result.Add(InterfaceListKey, list);
            return result;
        }

        /// <summary>
        /// Creates the interface list.
        /// </summary>
        /// <param name="opcParser">The parser for the server address space.</param>
        /// <param name="configurationObjectId">The configuration object id.</param>
        /// <returns>The interface list handler</returns>
        private IInterfaceListHandler CreateSimaticInterfaceListHandler(IUaXmlParser opcParser, 
                                                                        string configurationObjectId)
        {
            // Fetch the instance
            //
            var uaNodeSet = opcParser.UaNodeSet;
            // Roots are null only when the parser has no node set. With no instance roots, no
            // handler is made.
            var roots = uaNodeSet?.Roots.OfType<UaInstance>().ToList();
            if (roots == null)
                return null;

            if (roots.Count <= 0)
                return null;

            // Create and store the interface list handler
            //
            var uaNodeSetUri = opcParser.UaNodeSet;
            var name = GetInterfaceListHandlersName(configurationObjectId);

            // Check if there still exist a handler within the model
            //
            if (TryFindByName(name, configurationObjectId, roots, uaNodeSetUri, 
                              out var handler))
                return handler;

            handler = CreateInterfaceListHandler(ServerInterfaceListTypes.Types.SimaticNodeList, configurationObjectId, name);
            if (handler == null)
                return null;

            // Fill handler
            //
            foreach (var root in roots)
            {
                // Every root instance becomes one top-level node with no parent.
                handler.AddNode(new UaDataSimaticNode(uaNodeSetUri, root, m_ServiceFactory,
                    m_ConfigurationObjectId, null));
            }
            return handler;
        }

        /// <summary>
        /// Reads the instance nodes from an existing interfacelist object
        /// </summary>
        /// <param name="list">The data handler.</param>
        /// <returns>A list of nodes.</returns>
        private List<UaDataSimaticNode> ReadListNodes(object list)
        {
            var l = list as IInterfaceListHandler;
            // Every stored node is wrapped in a new UaDataSimaticNode. Entries that are not
            // UaDataNode are dropped. A non-handler argument gives null.
            return l?.GetListNodes().OfType<UaDataNode>()
                    .Select(node => new UaDataSimaticNode(node.UaNodeSet as UaNodeSet, node.UaInstance as UaInstance, m_ServiceFactory, m_ConfigurationObjectId, null))
                    .ToList();
        }

        /// <summary>
        /// Gets the name of the interface list handlers.
        /// </summary>
        /// <param name="configurationObjectId">The configuration object id.</param>
        /// <returns>The interface list name</returns>
        private string GetInterfaceListHandlersName(string configurationObjectId)
        {
            // Fetch the output object
            //
            var navigationService = OpcUaService?.ServiceFactory?.GetService<IObjectFrameNavigationService>();
            var coreObject = navigationService?.LookupCoreObject(configurationObjectId);
            // Null when the navigation service or the core object is missing. No stored handler
            // name then matches.
            return coreObject?.GetName();
        }

        /// <summary>
        /// Get the data handler for the configuration object id.
        /// </summary>
        /// <param name="configurationObjectId">The configuration object id.</param>
        /// <returns></returns>
        private IDictionary<string, List<IInterfaceListHandler>> FindDataHandler(string configurationObjectId)
        {
            return OpcUaService?.FindDataHandler(configurationObjectId)?.
                        GetService<IServerConfigurationDataHandler>()?.GetServerInterfaceListsHandler()?.GetServerInterfaceHandlers;
        }

        /// <summary>
        /// Gets the interface list handlers.
        /// </summary>
        /// <param name="configurationObjectId">The configuration object id.</param>
        /// <returns>The interface list handler</returns>
        private List<IInterfaceListHandler> FindInterfaceListHandlers(string configurationObjectId)
        {
            // Fetch the data handler for the configuration object id
            //
            var handler = FindDataHandler(configurationObjectId);
            if (handler == null)
                return null;

            // Fetch the interface list handlers
            //
            return handler.ContainsKey(configurationObjectId) ? handler[configurationObjectId] : null;
        }

        /// <summary>
        /// Finds the interface list handler by name.
        /// </summary>
        /// <param name="name">The name of the handler.</param>
        /// <param name="configurationObjectId">The configuration object id.</param>
        /// <param name="roots">The roots.</param>
        /// <param name="uaNodeSet">The ua node set.</param>
        /// <param name="foundHandler">The found handler.</param>
        /// <returns>
        ///   <c>true</c> if found, otherwise <c>false</c>.
        /// </returns>
        private bool TryFindByName(string name, string configurationObjectId, 
                                          List<UaInstance> roots, 
                                          UaNodeSet uaNodeSet,
                                          out IInterfaceListHandler foundHandler)
        {     
            // Initial 
            //
            foundHandler = null;
            var cachedHandlers = FindInterfaceListHandlers(configurationObjectId);
            if (cachedHandlers == null)
                return false;

            // Search the handler
            //
            foreach (var handler in cachedHandlers.Where(handler => handler.Name.Equals(name)))
            {
                foundHandler = handler;
                if (!foundHandler.HasElements())
                {
                    // Fill handler
                    //
                    foreach (var root in roots)
                    {
                        foundHandler.AddNode(new UaDataSimaticNode(uaNodeSet, root, m_ServiceFactory,
                                                m_ConfigurationObjectId, null));
                    }
                }
                return true;
            }
            return false;
        }
        #endregion
    }
}
