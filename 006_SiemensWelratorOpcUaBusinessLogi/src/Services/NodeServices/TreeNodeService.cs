/*
 * Turns tree-view actions into client interface lists for an OPC UA configuration. It creates new
 * read, write or method lists, copies an existing list, loads a list handler with its nodes, and
 * deletes nodes. Each creation first asks the core object creator service for a backing core list.
 * It then builds an interface list handler from that core object's id and name, and finally a list
 * node that refers to both. Results come back bundled in a ResultParameter holding the list node,
 * the handler and the core object id. Where a service is reached through ?., a missing service
 * makes the operation do nothing or return null.
 */
namespace Siemens.Welrator.OpcUa.BusinessLogic.Services.NodeServices
{
    using System.Collections.Generic;
    using System.Linq;

    using Siemens.Automation.ObjectFrame.Extensions;
    using Siemens.Welrator.OpcUa.BusinessLogic.Base;
    using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
    using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;

    /// <summary>
    /// Implements ITreeNodeService explicitly, so its public operations are reachable only through
    /// that interface; the private helpers serve AddTreeNode and CopyPaste.
    /// </summary>
    internal class TreeNodeService : ListNodeServiceBase, ITreeNodeService
    {
        #region Ctor
        /// <summary>
        /// Passes both arguments straight to the base constructor; no state of its own is kept
        /// here.
        /// </summary>
        public TreeNodeService(string configurationObjectId, IOpcUaService opcUaService)
            : base(configurationObjectId, opcUaService)
        {
        }
        #endregion

        #region MessageHandling
        /// <summary>
        /// Does nothing when the configuration data handler is null.
        /// </summary>
        void ITreeNodeService.DeletNodes(IInterfaceListHandler handler)
        {
            this.m_ClientConfigurationDataHandler?.DeleteNodes(handler);
        }

        /// <summary>
        /// Fills tree nodes from the configuration data handler, and is skipped when the tree node
        /// handler service is null.
        /// </summary>
        void ITreeNodeService.ReadTreeNodes()
        {
            this.m_TreeNodeHandlerService?.ReadTreenodes(this.m_ClientConfigurationDataHandler);
        }
        /// <summary>
        /// Returns null when no handler matches the id; otherwise the handler's nodes are loaded
        /// before it is returned, so callers get a populated handler.
        /// </summary>
        IInterfaceListHandler ITreeNodeService.GetClientInterfaceListHandler(string clientInterfaceId, string coreObjectId)
        {
            var handler = this.FindClientInterfaceListHandler(clientInterfaceId);

            if (handler == null)
            {
                return null;
            }

            // A null or empty coreObjectId keeps the handler's current name; otherwise the name is
            // overwritten with the core object's name.
            if (!string.IsNullOrEmpty(coreObjectId))
            {
                var coreObject = this.m_CoreObjectCreatorService.FindCoreObject(coreObjectId);
                handler.Name = coreObject.GetName();
            }

            this.m_ClientConfigurationDataHandler.GetNodes(handler);
            return handler;
        }
        /// <summary>
        /// Duplicates the list behind the first selected tree node. A new core list of the same
        /// interface type is created, a new handler receives copies of the source's data nodes, and
        /// the copy is renamed from the source node's name. Any failed lookup or creation returns
        /// null.
        /// </summary>
        IListNodeServiceResult ITreeNodeService.CopyPaste(object data)
        {
            var treeNode = EvaluateNode(data);
            if (treeNode == null)
            {
                return null;
            }

            // The source handler is found through the tree node's core object id, not through the
            // handler's own id.
            var handler = this.FindClientInterfaceListHandlerByCoreObjectId(treeNode.CoreObjectId);

            if (handler == null)
            {
                return null;
            }

            // The interface type derived from the source handler decides both the creation command
            // and the kind of handler created, so the copy matches the original list type.
            var type = GetInterfaceType(handler.Id);
            var command = GetCommand(type);
            var coreObject = this.m_CoreObjectCreatorService.CreateCorrespondingCoreList(command, this.m_ConfigurationObjectId, type);

            if (coreObject == null)
            {
                return null;
            }

            var name = coreObject.GetName();
            var coreObjectId = coreObject.Id.ToString();

            // The new handler is keyed by the freshly created core object's id and name, not the
            // source's.
            var coppiedHandler = this.m_ClientInterfaceListHandlerFactory?.CreateInterfaceListHandler(type, coreObjectId, name);
            if (coppiedHandler == null)
            {
                return null;
            }
            // Only ListDataNode entries are copied, each through its copy constructor, so the copy
            // owns its own node objects; nodes of other types are left out.
            foreach (var node in handler.GetListNodes().OfType<ListDataNode>())
            {
                coppiedHandler.AddNode(new ListDataNode(node));
            }

            var newListNode = CreateNewListNode(type, name, coreObjectId, coppiedHandler.Id);

            // Stores the copied nodes under the new handler; the two further arguments are passed
            // as null.
            this.m_ClientConfigurationDataHandler.SetNodes(coppiedHandler, null, null);

            // Renaming runs after the nodes are stored and starts from the source tree node's
            // name, covering both the new core list and its handler.
            this.m_RenamingService.RenameListAndHandler(coreObject, coppiedHandler, treeNode.Name);

            return new ResultParameter(newListNode, coppiedHandler, coreObjectId);
        }
        IListNodeServiceResult ITreeNodeService.AddTreeNode(object data, ClientInterfaceListTypes.Types interfaceType)
        {
            return CreateNewListNode(data, interfaceType);
        }

        /// <summary>
        /// Dispatches on the list type; for example, Types.Read goes to CreateNewReadListNode.
        /// </summary>
        private IListNodeServiceResult CreateNewListNode(object data, ClientInterfaceListTypes.Types interfaceType)
        {
            switch (interfaceType)
            {
                case ClientInterfaceListTypes.Types.Write:
                    return CreateNewWriteListNode(data, interfaceType);
                case ClientInterfaceListTypes.Types.Read:
                    return CreateNewReadListNode(data, interfaceType);
                case ClientInterfaceListTypes.Types.Method:
                    return CreateNewMethodListNode(data, interfaceType);
                // Any other type creates nothing and returns null.
                default:
                    return null;
            }
        }

        /// <summary>
        /// Requires data to be an ICreationNode; anything else returns null before a core list is
        /// created.
        /// </summary>
        private IListNodeServiceResult CreateNewMethodListNode(object data, ClientInterfaceListTypes.Types interfaceType)
        {
            var creationNode = data as ICreationNode;

            if (creationNode == null)
            {
                return null;
            }

            // A folder is found only when the creation node is an IMethodListCreationNode whose
            // parent is an IMethodListFolder; otherwise it stays null and the new list has no
            // parent.
            var folder = (creationNode as IMethodListCreationNode)?.Parent as IMethodListFolder;
            var coreObject = this.m_CoreObjectCreatorService?.CreateCorrespondingCoreList("Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling.AddNewClientMethodList",
                this.m_ConfigurationObjectId, interfaceType);

            if (coreObject == null)
            {
                return null;
            }

            var name = coreObject.GetName();
            var methodListId = coreObject.Id.ToString();
            var handler = this.m_ClientInterfaceListHandlerFactory?.CreateInterfaceListHandler(interfaceType,
                methodListId, name);

            if (handler == null)
            {
                return null;
            }

            // The list node links the core object id (CoreObjectId) with the handler id
            // (CorrespondingConfigurationObjectId) and receives CheckOnInterfaceWithSameNameExists
            // as a method group.
            var listNode = new MethodList(name, this.m_ConfigurationObjectId, this.CheckOnInterfaceWithSameNameExists)
            {
                CoreObjectId = methodListId,
                CorrespondingConfigurationObjectId = handler.Id,
                ServiceProvider = this.m_ServiceFactory,
                Parent = folder
            };

            // Parent is assigned above in either case, but the node joins the folder's children
            // only when a folder exists.
            if (folder != null)
            {
                folder.AddNode(listNode);
            }

            return new ResultParameter(listNode, handler, methodListId);
        }

        /// <summary>
        /// Follows the same steps as the method list variant, using read-list creation nodes,
        /// folders and the read-list creation command.
        /// </summary>
        private IListNodeServiceResult CreateNewReadListNode(object data, ClientInterfaceListTypes.Types interfaceType)
        {
            var creationNode = data as ICreationNode;

            if (creationNode == null)
            {
                return null;
            }

            var folder = (creationNode as IReadListCreationNode)?.Parent as IReadListFolder;
            // The type is passed as the literal Read; because the dispatcher routes only Read
            // here, it equals interfaceType.
            var coreObject = this.m_CoreObjectCreatorService?.CreateCorrespondingCoreList("Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling.AddNewClientReadList", this.m_ConfigurationObjectId, ClientInterfaceListTypes.Types.Read);

            if (coreObject == null)
            {
                return null;
            }

            var name = coreObject.GetName();
            var readListId = coreObject.Id.ToString();
            var handler = this.m_ClientInterfaceListHandlerFactory?.CreateInterfaceListHandler(interfaceType, readListId, name);

            if (handler == null)
            {
                return null;
            }

            var listNode = new ReadList(name, this.m_ConfigurationObjectId, this.CheckOnInterfaceWithSameNameExists)
            {
                CoreObjectId = readListId,
                CorrespondingConfigurationObjectId = handler.Id,
                ServiceProvider = this.m_ServiceFactory,
                Parent = folder
            };

            if (folder != null)
            {
                folder.AddNode(listNode);
            }

            return new ResultParameter(listNode, handler, readListId);
        }

        /// <summary>
        /// Mirrors the read-list variant for write lists; without an IWriteListCreationNode whose
        /// parent is an IWriteListFolder, the list is returned unattached.
        /// </summary>
        private IListNodeServiceResult CreateNewWriteListNode(object data, ClientInterfaceListTypes.Types interfaceType)
        {
            var creationNode = data as ICreationNode;

            if (creationNode == null)
            {
                return null;
            }

            var folder = (creationNode as IWriteListCreationNode)?.Parent as IWriteListFolder;
            var coreObject = this.m_CoreObjectCreatorService?.CreateCorrespondingCoreList("Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling.AddNewClientWriteList", this.m_ConfigurationObjectId, ClientInterfaceListTypes.Types.Write);

            if (coreObject == null)
            {
                return null;
            }

            var name = coreObject.GetName();
            var writeListId = coreObject.Id.ToString();
            var handler = this.m_ClientInterfaceListHandlerFactory?.CreateInterfaceListHandler(interfaceType, writeListId, name);

            if (handler == null)
            {
                return null;
            }

            var listNode = new WriteList(name, this.m_ConfigurationObjectId, this.CheckOnInterfaceWithSameNameExists)
            {
                CoreObjectId = writeListId,
                CorrespondingConfigurationObjectId = handler.Id,
                ServiceProvider = this.m_ServiceFactory,
                Parent = folder
            };

            if (folder != null)
            {
                folder.AddNode(listNode);
            }

            return new ResultParameter(listNode, handler, writeListId);
        }

        /// <summary>
        /// Picks the tree node that CopyPaste duplicates.
        /// </summary>
        private static AbstractTreeViewNode EvaluateNode(object data)
        {
            // Only a List<IDataNode> is accepted; arrays or other collection types return null.
            var listOfNodes = data as List<IDataNode>;

            if (listOfNodes == null)
            {
                return null;
            }

            // For example, a list of three nodes where only the second and third are
            // AbstractTreeViewNode yields the second; a list with none of them yields null.
            var treeNodes = listOfNodes.OfType<AbstractTreeViewNode>().ToList();

            if (treeNodes.Count > 0)
            {
                return treeNodes[0];
            }
            return null;
        }
        #endregion
        /// <summary>
        /// Carries one operation's outcome; its values are set once in the constructor and exposed
        /// only through the explicit IListNodeServiceResult members.
        /// </summary>
        private class ResultParameter : IListNodeServiceResult
        {
            private readonly IInterfaceListHandler m_ClientInterfaceListHandler;
            private readonly string m_CoreObjectId;
            private readonly object m_ListNode;

            IInterfaceListHandler IListNodeServiceResult.ClientInterfaceListHandler
            {
                get
                {
                    return this.m_ClientInterfaceListHandler;
                }
            }

            object IListNodeServiceResult.ListNode
            {
                get
                {
                    return this.m_ListNode;
                }
            }

            string IListNodeServiceResult.CoreObjectId
            {
                get
                {
                    return this.m_CoreObjectId;
                }
            }

            /// <summary>
            /// Stores the arguments exactly as given, with no null checks.
            /// </summary>
            public ResultParameter(object listNode, IInterfaceListHandler interfaceListHandler, string coreObjectId)
            {
                this.m_ClientInterfaceListHandler = interfaceListHandler;
                this.m_CoreObjectId = coreObjectId;
                this.m_ListNode = listNode;
            }
        }
    }
}
