using System;
using System.Collections.Generic;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.Extensions;
using Siemens.Welrator.OpcUa.BusinessLogic.Base;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.BusinessLogic.Notifications;
using System.Linq;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Services.NodeServices
{
    /// <summary>
    ///     The <see cref="TreeNodeHandlerService" />-class implements the
    ///     <see cref="ITreeNodeHandlerService" /> interface and creates
    ///     the tree structure for this module.
    /// </summary>
    internal class TreeNodeHandlerService : ITreeNodeHandlerService, IServiceProvider
    {
        private readonly IServiceFactory m_ServiceFactory;

        private readonly IOpcUaService m_OpcUaService;

        /// <summary>
        ///     Check if the clientInterfaceName already exists and Check that it handles with the selected list
        /// </summary>
        /// <param name="clientInterfaceName">the name of the clientInterfaceName</param>
        /// <param name="handler">the <see cref="IInterfaceListHandler"/> interface</param>
        private bool CheckIfInterfaceWithSameNameExists(string clientInterfaceName, IInterfaceListHandler handler)
        {
            var clientInterfaceHandlerService = m_ServiceFactory.GetService<IClientInterfaceListHandlerService>();
            // The list nodes call this back to check for duplicate names. With no list handler
            // service registered it answers false, so every name counts as free.
            return (clientInterfaceHandlerService != null) && clientInterfaceHandlerService.FindClientInterfaceListHandler(clientInterfaceName, handler) == true;         
        }

        /// <summary>
        ///     Gets the <see cref="RootNode"/>
        /// </summary>
        private IDataAccessNode RootNode { get; set; }
        
        /// <summary>
        ///     Initializes a new instance of the <see cref="TreeNodeHandlerService" /> class.
        /// </summary>
        public TreeNodeHandlerService(IOpcUaService opcUaService)
        {
            m_OpcUaService = opcUaService;
            m_ServiceFactory = opcUaService.ServiceFactory;
        }

        /// <summary>
        ///     Creates the <see cref="RootNode" />.
        /// </summary>
        /// <param name="clientConfigurationObjectId">Id of the corresponding configuration core object</param>
        /// <returns>
        ///     Returns the created <see cref="IDataAccessNode" />
        /// </returns>
        IDataAccessNode ITreeNodeHandlerService.CreateRootNode(string clientConfigurationObjectId)
        {
            // Replaces any earlier root without clearing it. The read, write and method folders
            // are looked up under this node, so nothing can be added or removed until it exists.
            RootNode = new DataAccessNode(clientConfigurationObjectId, m_OpcUaService);
            return RootNode;
        }

        /// <summary>
        ///     Removes the node with the given id if it exists.
        /// </summary>
        /// <param name="objectId">id of the node to remove</param>
        /// <returns>Returns the id of the node to remove</returns>
        string ITreeNodeHandlerService.RemoveNode(string objectId)
        {
            // The folders are tried in the order read, write, method. Each Remove* helper returns
            // true only when it found and removed the node below its folder, and the id returned
            // is that folder's id.
            string nodeId;
            if (RemoveReadList(objectId, out nodeId))
                return nodeId;
            if (RemoveWriteList(objectId, out nodeId))
                return nodeId;
            if (RemoveMethodList(objectId, out nodeId))
                return nodeId;
            // Empty means no list folder holds the node, or the root itself is missing.
            return string.Empty;
        }

        /// <summary>
        ///     Add a new node with the given id if it isn't exists.
        /// </summary>
        /// <param name="objectId">id of the node to add</param>
        void ITreeNodeHandlerService.AddNode(string objectId)
        {
            // Unknown ids, and objects that are not list objects, are ignored without an error.
            ICoreObject coreObject = GetCoreObject(objectId);
            if (coreObject == null)
                return;
            if (!IsCoreObjectTypeOfOpcUaList(coreObject))
                return;
            // Subtypes other than the read and write list names fall through to the method list
            // case in GetNodeListType.
            var opcUaSubType = coreObject.GetSubType();
            ClientInterfaceListTypes.Types interfaceListType = GetNodeListType(opcUaSubType);

            AddNewNode(interfaceListType, coreObject);
        }

        /// <summary>
        ///     Removes all <see cref="IDataAccessNode"/> elements.
        /// </summary>
        void ITreeNodeHandlerService.ClearAllNodes()
        {
            Clear();
        }

        /// <summary>
        ///     Reads the tree nodes and adds them to the root node.
        /// </summary>
        /// <param name="clientConfigurationDataHandler">
        ///     The <see cref="IClientConfigurationDataHandler" /> for data
        ///     access
        /// </param>
        void ITreeNodeHandlerService.ReadTreenodes(IClientConfigurationDataHandler clientConfigurationDataHandler)
        {
            // Every precondition returns without touching the tree. ReadTreenodes therefore needs
            // CreateRootNode to have run first, and needs the list handler service registered so
            // the duplicate-name callback works.
            if (clientConfigurationDataHandler == null) return;
            if (RootNode == null) return;
            if(m_ServiceFactory.GetService<IClientInterfaceListHandlerService>() == null) return;
            IClientInterfaceListsHandler handler = clientConfigurationDataHandler.GetClientInterfaceListsHandler();
            var configurationObjectId = clientConfigurationDataHandler.GetConfigurationCoreObjectId();

            // Keys are compared case-sensitively against "Read", "Write" and "Method". Any other
            // key is skipped.
            foreach (var entry in handler.GetClientInterfaceHandlers)
            {
                if (entry.Key == "Read")
                    ReadReadListNodes(configurationObjectId, entry);
                else if (entry.Key == "Write")
                    ReadWriteListeNodes(configurationObjectId, entry);
                else if (entry.Key == "Method")
                    ReadMethodListNodes(configurationObjectId, entry);
            }
        }



        /// <summary>
        ///     Retrives the <see cref="ReadList" />-folder root node.
        /// </summary>
        object ITreeNodeHandlerService.EvaluateRootForReadList()
        {
            return GetRootForReadList();
        }

        /// <summary>
        ///     Retrives the <see cref="WriteList" />-folder root node.
        /// </summary>
        object ITreeNodeHandlerService.EvaluateRootForWriteList()
        {
            return GetRootForWriteList();
        }

        /// <summary>
        ///     Retrieves the <see cref="MethodList" />-folder root node.
        /// </summary>
        object ITreeNodeHandlerService.EvaluateRootForMethodList()
        {
            return GetRootForMethodList();
        }

        #region private methods

        private IOpcUaClientInterfaceNotificationService GetClientInterfaceNotificationService()
        {
            // Both lookups return null when the factory or the service is missing. The callers
            // treat that as "do nothing".
            return m_ServiceFactory?.GetService<IOpcUaClientInterfaceNotificationService>();
        }

        private IObjectFrameNavigationService GetObjectFrameNavigationService()
        {
            return m_ServiceFactory?.GetService<IObjectFrameNavigationService>();
        }

        /// <summary>
        /// Adds the method list nodes to the <see cref="MethodListFolderNode"/>
        /// of the overall tree structure.
        /// </summary>
        /// <param name="entry">The entry to add specific method node to the root node of the whole tree.</param>
        private void ReadMethodListNodes(string configurationObjectId, KeyValuePair<string, List<IInterfaceListHandler>> entry)
        {
            IOpcUaClientInterfaceNotificationService clientInterfaceNotificationService = GetClientInterfaceNotificationService();
            if (clientInterfaceNotificationService == null)
            {
                return;
            }

            IObjectFrameNavigationService objectFrameNavigationService = GetObjectFrameNavigationService();
            if (objectFrameNavigationService == null)
            {
                return;
            }

            // If the folder is not found, each list is still announced and renamed, but the new
            // node is not attached to any parent.
            var parentNode = FindListFolderNode(RootNode, typeof (MethodListFolderNode)) as MethodListFolderNode;
            foreach (var method in entry.Value)
            {
                // The name stored in the configuration is overwritten with the current name of the
                // project object, so renamed objects show their present name.
                ICoreObject coreObject = objectFrameNavigationService.LookupCoreObject(method.CoreObjectId);
                // Every loaded list is announced to the notification service before its node is
                // built.
                clientInterfaceNotificationService.AddClientInterfaceList(coreObject);
                method.Name = coreObject.GetName();
                // The configuration object id is handed to every list. The duplicate-name check is
                // passed as a callback.
                var methodList = new MethodList(method.Name, configurationObjectId, CheckIfInterfaceWithSameNameExists)
                {
                    CorrespondingConfigurationObjectId = method.Id,
                    CoreObjectId = method.CoreObjectId,
                    ServiceProvider = m_ServiceFactory,
                    Parent = parentNode
                };
                parentNode?.AddNode(methodList);
            }
        }

        /// <summary>
        /// Adds the write list nodes to the <see cref="WriteListFolderNode"/>
        /// of the overall tree structure.
        /// </summary>
        /// <param name="entry">The entry to add specific write node to the root node of the whole tree.</param>
        private void ReadWriteListeNodes(string configurationObjectId, KeyValuePair<string, List<IInterfaceListHandler>> entry)
        {
            IOpcUaClientInterfaceNotificationService clientInterfaceNotificationService = GetClientInterfaceNotificationService();
            if (clientInterfaceNotificationService == null)
            {
                return;
            }

            IObjectFrameNavigationService objectFrameNavigationService = GetObjectFrameNavigationService();
            if (objectFrameNavigationService == null)
            {
                return;
            }

            // Same steps as for the method lists. Only the folder type and the node class differ.
            var parentNode = FindListFolderNode(RootNode, typeof (WriteListFolderNode)) as WriteListFolderNode;
            foreach (var write in entry.Value)
            {
                ICoreObject coreObject = objectFrameNavigationService.LookupCoreObject(write.CoreObjectId);
                clientInterfaceNotificationService.AddClientInterfaceList(coreObject);
                write.Name = coreObject.GetName();
                var writeList = new WriteList(write.Name, configurationObjectId, CheckIfInterfaceWithSameNameExists)
                {
                    CorrespondingConfigurationObjectId = write.Id,
                    CoreObjectId = write.CoreObjectId,
                    ServiceProvider = m_ServiceFactory,
                    Parent = parentNode
                };
                parentNode?.AddNode(writeList);
            }
        }

        /// <summary>
        /// Adds the read list nodes to the <see cref="ReadListFolderNode"/>
        /// of the overall tree structure.
        /// </summary>
        /// <param name="entry">The entry to add specific read node to the root node of the whole tree.</param>
        private void ReadReadListNodes(string configurationObjectId, KeyValuePair<string, List<IInterfaceListHandler>> entry)
        {
            IOpcUaClientInterfaceNotificationService clientInterfaceNotificationService = GetClientInterfaceNotificationService();
            if (clientInterfaceNotificationService == null)
            {
                return;
            }

            IObjectFrameNavigationService objectFrameNavigationService = GetObjectFrameNavigationService();
            if (objectFrameNavigationService == null)
            {
                return;
            }

            // Same steps as for the method lists. Only the folder type and the node class differ.
            var parentNode = FindListFolderNode(RootNode, typeof (ReadListFolderNode)) as ReadListFolderNode;
            foreach (var read in entry.Value)
            {
                ICoreObject coreObject = objectFrameNavigationService.LookupCoreObject(read.CoreObjectId);
                clientInterfaceNotificationService.AddClientInterfaceList(coreObject);
                read.Name = coreObject.GetName();
                var readList = new ReadList(read.Name, configurationObjectId, CheckIfInterfaceWithSameNameExists)
                {
                    CorrespondingConfigurationObjectId = read.Id,
                    CoreObjectId = read.CoreObjectId,
                    ServiceProvider = m_ServiceFactory,
                    Parent = parentNode
                };
                parentNode?.AddNode(readList);
            }
        }



        /// <summary>
        /// Values outside the three list types add nothing.
        /// </summary>
        private void AddNewNode(ClientInterfaceListTypes.Types interfaceType, ICoreObject opcUaList)
        {
            switch (interfaceType)
            {
                case ClientInterfaceListTypes.Types.Write:
                    CreateNewWriteList(opcUaList);
                    break;
                case ClientInterfaceListTypes.Types.Read:
                    CreateNewReadList(opcUaList);
                    break;
                case ClientInterfaceListTypes.Types.Method:
                    CreateNewMethodList(opcUaList);
                    break;
            }
        }

        private void CreateNewWriteList(ICoreObject opcUaList)
        {
            // Without a write folder under the root, no node is created.
            var rootForWriteList = GetRootForWriteList() as WriteListFolderNode;
            if (rootForWriteList == null)
            {
                return;
            }

            GetObjectFrameNavigationService();
            var name = opcUaList.GetName();
            var coreObjectId = opcUaList.Id.ToString();
            // This is the id of the matching entry in the list handler service, or empty if the
            // service has no handler for this object.
            var clientInterfaceId = ClientInterfaceId(coreObjectId);
            // Here the core object's own id is passed where the loading path passes the
            // configuration object id.
            var writeList = new WriteList(name, coreObjectId, CheckIfInterfaceWithSameNameExists)
            {
                CoreObjectId = coreObjectId,
                CorrespondingConfigurationObjectId = clientInterfaceId,
                ServiceProvider = m_ServiceFactory,
                Parent = rootForWriteList
            };
            rootForWriteList.AddNode(writeList);
        }

        private void CreateNewReadList(ICoreObject opcUaList)
        {
            // Without a read folder under the root, no node is created.
            var rootForReadList = GetRootForReadList() as ReadListFolderNode;
            if (rootForReadList == null)
            {
                return;
            }

            GetObjectFrameNavigationService();
            var name = opcUaList.GetName();
            var coreObjectId = opcUaList.Id.ToString();
            var clientInterfaceId = ClientInterfaceId(coreObjectId);
            var readList = new ReadList(name, coreObjectId, CheckIfInterfaceWithSameNameExists)
            {
                CoreObjectId = coreObjectId,
                CorrespondingConfigurationObjectId = clientInterfaceId,
                ServiceProvider = m_ServiceFactory,
                Parent = rootForReadList
            };
            rootForReadList.AddNode(readList);
        }

        private void CreateNewMethodList(ICoreObject opcUaList)
        {
            // Without a method folder under the root, no node is created.
            var rootForMethodList = GetRootForMethodList() as MethodListFolderNode;
            if (rootForMethodList == null)
            {
                return;
            }

            var name = opcUaList.GetName();
            var coreObjectId = opcUaList.Id.ToString();
            var clientInterfaceId = ClientInterfaceId(coreObjectId);
            var methodList = new MethodList(name, coreObjectId, CheckIfInterfaceWithSameNameExists)
            {
                CoreObjectId = coreObjectId,
                CorrespondingConfigurationObjectId = clientInterfaceId,
                ServiceProvider = m_ServiceFactory,
                Parent = rootForMethodList
            };
            rootForMethodList.AddNode(methodList);
        }

        /// <summary>
        ///     Finds the list folder of the given type below the given node.
        /// </summary>
        /// <param name="node">the node whose list nodes are searched</param>
        /// <param name="nodeType">the node type to search for</param>
        /// <returns>Returns the list folder node if found, otherwise null</returns>
        private static object FindListFolderNode(IDataAccessNode node, Type nodeType)
        {
            // Only a DataAccessNode exposes list nodes. Any other implementation gives null.
            var childrens = (node as DataAccessNode)?.GetListNodes();
            if (childrens == null)
                return null;
            foreach (var child in childrens)
            {
                // The match is on the exact runtime type, so subclasses of the folder type are not
                // found. The first matching child wins.
                if (child.GetType() == nodeType )
                {
                    return child;
                }
            }
            return null;
        }

        /// <summary>
        ///     Removes the read list with the given id
        ///     from the tree structure, if it exists.
        /// </summary>
        /// <param name="objectId">the id of the item</param>
        /// <param name="clientInterfaceId">the clientInterfaceId if removed, otherwise empty string</param>
        /// <returns>Return true is successfully removed or false if there was nothing to remove</returns>
        private bool RemoveReadList(string objectId, out string clientInterfaceId)
        {
            clientInterfaceId = string.Empty;
            var rootForReadList = GetRootForReadList() as ReadListFolderNode;
            if (rootForReadList == null)
            {
                return false;
            }
            return RemoveListNode(rootForReadList, objectId, out clientInterfaceId);
        }

        /// <summary>
        ///     Removes the write list with the given ID
        ///     from the tree structure, if it exists.
        /// </summary>
        /// <param name="objectId">the id of the item</param>
        /// <param name="clientInterfaceId">the clientInterfaceId if removed, otherwise empty string</param>
        /// <returns>Return true is successfully removed or false if there was nothing to remove</returns>
        private bool RemoveWriteList(string objectId, out string clientInterfaceId)
        {
            clientInterfaceId = string.Empty;
            var rootForWriteList = GetRootForWriteList() as WriteListFolderNode;
            if (rootForWriteList == null)
            {
                return false;
            }
            return RemoveListNode(rootForWriteList, objectId, out clientInterfaceId);
        }

        /// <summary>
        ///     Removes the method list with the given ID
        ///     from the tree structure, if it exists.
        /// </summary>
        /// <param name="objectId">the id of the item</param>
        /// <param name="clientInterfaceId">the clientInterfaceId if removed, otherwise empty string</param>
        /// <returns>Return true is successfully removed or false if there was nothing to remove</returns>
        private bool RemoveMethodList(string objectId, out string clientInterfaceId)
        {
            clientInterfaceId = string.Empty;
            var rootForMethodList = GetRootForMethodList() as MethodListFolderNode;
            if (rootForMethodList == null)
            {
                return false;
            }
            return RemoveListNode(rootForMethodList, objectId, out clientInterfaceId);
        }

        /// <summary>Removes the list node of the given id from a list folder; the folder's id if it was there.</summary>
        private static bool RemoveListNode(AbstractTreeViewNode folder, string objectId, out string clientInterfaceId)
        {
            clientInterfaceId = string.Empty;
            AbstractTreeViewNode node = folder.GetListNodes().OfType<AbstractTreeViewNode>().FirstOrDefault(n => n.CoreObjectId == objectId);
            if (node == null)
            {
                return false;
            }
            clientInterfaceId = folder.Id;
            folder.RemoveNode(node);
            return true;
        }

        private object GetRoot(Type listType)
        {
            // This works like FindListFolderNode on RootNode, with an extra early exit when the
            // root has no children.
            var rootNode = ((RootNode as DataAccessNode));
            if (rootNode == null)
                return null;
            if (rootNode.HasChildren == false)
                return null;
            foreach (var node in rootNode.GetListNodes())
            {
                Type baseTypeNode = node.GetType();
                // The match is on the exact type, as in FindListFolderNode.
                if (listType == baseTypeNode)
                {
                    return node;
                }
            }
            return null;
        }

        /// <summary>
        ///     Removes all the Client Lists from the RootNode
        ///     and remove the RootNode.
        /// </summary>
        private void Clear()
        {
            // Folders that have children are cleared first, then the root. Afterwards RootNode is
            // null, so later reads, adds and removes return early until CreateRootNode runs again.
            var rootNode = ((RootNode as DataAccessNode));
            if (rootNode == null)
                return;
            foreach (var child in rootNode.GetListNodes().OfType<DataAccessNode>().Where(children => children.HasChildren))
            {
                child.Clear();
            }
            rootNode.Clear();
            RootNode = null;
        }

        /// <summary>
        ///     Retrieves the type of the node's list
        /// </summary>
        /// <param name="subType">the list type name of the node as string. i.e. "OpcUa.ClientReadList"</param>
        /// <returns>
        ///     The <see cref="ClientInterfaceListTypes.Types" /> enum
        /// </returns>
        private ClientInterfaceListTypes.Types GetNodeListType(string subType)
        {
            // The match is exact and case-sensitive. For example, "OpcUa.ClientReadList" gives
            // Read, and an empty or unknown string gives Method.
            switch (subType)
            {
                case "OpcUa.ClientReadList":
                    return ClientInterfaceListTypes.Types.Read;
                case "OpcUa.ClientWriteList":
                    return ClientInterfaceListTypes.Types.Write;
                case "OpcUa.ClientMethodList":
                    return ClientInterfaceListTypes.Types.Method;
                default:
                    return ClientInterfaceListTypes.Types.Method;
            }
        }

        private static bool IsCoreObjectTypeOfOpcUaList(ICoreObject coreObject)
        {
            // The runtime type is compared by its full name as a string. This avoids a type
            // reference, but it only matches that exact class, not subclasses or renamed types.
            return coreObject.GetType().FullName.Equals("PE.Siemens.Welrator.OpcUa.Model.OpcUaListDataImplementation");
        }

        private ICoreObject GetCoreObject(string coreObjectId) 
        {
            // This is null when the navigation service is missing or the id is unknown.
            return m_ServiceFactory.GetService<IObjectFrameNavigationService>()?.LookupCoreObject(coreObjectId);
        }

        private string ClientInterfaceId(string coreObjectId)
        {
            var handlerService = m_ServiceFactory.GetService<IClientInterfaceListHandlerService>();
            var handler = handlerService?.GetClientInterfaceListHandler(coreObjectId);
            // An empty string stands for "no handler", whether the service is missing or no
            // handler matches.
            return handler != null ? handler.Id : string.Empty;
        }

        /// <summary>
        ///     Returns the Write folder node
        /// </summary>
        /// <returns>The tree node</returns>
        private object GetRootForWriteList()
        {
            return GetRoot(typeof(WriteListFolderNode));
        }

        /// <summary>
        ///     Returns the Read folder node
        /// </summary>
        /// <returns>the tree node</returns>
        private object GetRootForReadList()
        {
            return GetRoot(typeof(ReadListFolderNode));
        }

        /// <summary>
        ///     Returns the Method folder node
        /// </summary>
        /// <returns>the tree node</returns>
        private object GetRootForMethodList()
        {
            return GetRoot(typeof(MethodListFolderNode));
        }

        /// <summary>
        /// Only this service and IServiceProvider are answered, both with this instance. Every
        /// other type gives null.
        /// </summary>
        public object GetService(Type serviceType)
        {
            if (serviceType == typeof(ITreeNodeHandlerService))
            {
                return this;
            }
            if (serviceType == typeof(IServiceProvider))
            {
                return this;
            }
            return null;
        }
        #endregion private methods
    }
}
