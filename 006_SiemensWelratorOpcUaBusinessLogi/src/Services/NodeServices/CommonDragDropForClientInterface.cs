using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.OpcUa.BusinessLogic.Base;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Services.NodeServices
{
    /// <summary>
    ///     Offers methods which can be used by several service (classes) for node handling.
    /// </summary>
    internal class CommonDragDropForClientInterface
    {
        /// <summary>
        ///     remember the current node handler service
        /// </summary>
        protected readonly ITreeNodeHandlerService m_TreeNodeHandlerService;

        /// <summary>
        ///     remember the current tree node service
        /// </summary>
        protected readonly ITreeNodeService m_TreeNodeService;

        /// <summary>
        ///     remember the current object frame service
        /// </summary>
        protected readonly IObjectFrameNavigationService m_ObjectFrameNavigationService;

        /// <summary>
        ///     remember the current list node service
        /// </summary>
        protected readonly IListNodeService m_ListNodeService;

        /// <summary>
        ///     remember the node selection service
        /// </summary>
        protected readonly INodeSelectionProviderService m_NodeSelectionProviderService;

        /// <summary>
        ///     remember the id of the configuration object
        /// </summary>
        protected readonly string m_ClientConfigurationObjectId;

        /// <summary>
        ///     gets the read list folder node
        /// </summary>
        /// <returns>the read list folder</returns>
        protected IReadListFolder ReadListFolder
            => m_TreeNodeHandlerService?.EvaluateRootForReadList() as IReadListFolder;

        /// <summary>
        ///     gets the write folder node
        /// </summary>
        /// <returns>the write folder node</returns>
        protected IWriteListFolder WriteListFolder =>
            m_TreeNodeHandlerService?.EvaluateRootForWriteList() as IWriteListFolder;

        /// <summary>
        ///     gets the method folder node
        /// </summary>
        /// <returns>the method folder node</returns>
        protected IMethodListFolder MethodListFolder =>
            m_TreeNodeHandlerService?.EvaluateRootForMethodList() as IMethodListFolder;

        /// <summary>
        ///     gets the client configuration object
        /// </summary>
        /// <returns>the client configuration object</returns>
        protected ICoreObject ClientConfigurationObject =>
            m_ObjectFrameNavigationService?.LookupCoreObject(m_ClientConfigurationObjectId);

        /// <summary>
        ///     constructor
        ///     preconditions:
        ///     - configurationObjectId must not be null
        ///     - opcUaService must not be null
        /// </summary>
        /// <param name="clientConfigurationObjectId">id of the configuration object</param>
        /// <param name="opcUaService">the opc ua service interface</param>
        public CommonDragDropForClientInterface([NotNull] string clientConfigurationObjectId,
            [NotNull] IOpcUaService opcUaService)
        {
            // Without a service factory the constructor returns early, so every service field and
            // the configuration id stay null and each folder property below yields null.
            var factory = opcUaService?.ServiceFactory;
            if (factory == null) return;
            // Services are fetched once here; the folder and configuration properties resolve
            // their objects again on every access through these cached services.
            m_TreeNodeHandlerService = factory.GetService<ITreeNodeHandlerService>();
            m_TreeNodeService = factory.GetService<ITreeNodeService>();
            m_ObjectFrameNavigationService = factory.GetService<IObjectFrameNavigationService>();
            m_ListNodeService = factory.GetService<IListNodeService>();
            m_NodeSelectionProviderService = factory.GetService<INodeSelectionProviderService>();
            // The id is stored only after the factory check, so a null factory also leaves the id
            // null even when one was passed.
            m_ClientConfigurationObjectId = clientConfigurationObjectId;
        }

        /// <summary>
        ///     Checks if the names of the selected nodes are valid.
        ///     Nodes with invalid characters in their name should not be processed.
        /// </summary>
        /// <param name="objectList">list of selected objects</param>
        /// <param name="variableList">list of selected variables</param>
        /// <returns>true, if all names are valid.</returns>
        protected bool CheckIfSelectedNodeNamesAreValid(IReadOnlyCollection<ListDataNode> objectList,
            IReadOnlyCollection<ListDataNode> variableList)
        {
            // A double quote anywhere in a selected name rejects the whole selection; the top
            // level is checked first so the cheaper test runs before any recursion.
            if (objectList.Any(item => item.NodeName.Contains("\"")))
                return false;
            if (variableList.Any(item => item.NodeName.Contains("\"")))
                return false;
            // Only nodes that have children are handed to the recursive check, which walks every
            // level below them.
            if (objectList.Any(item => item.HasChildren))
                if (!CheckIfChildNodeNamesAreValid(objectList.Where(item => item.HasChildren).ToList()))
                    return false;
            if (variableList.Any(item => item.HasChildren))
                if (!CheckIfChildNodeNamesAreValid(variableList.Where(item => item.HasChildren).ToList()))
                    return false;
            // Empty lists pass, because Any returns false on an empty collection.
            return true;
        }

        /// <summary>
        ///     create a new write list
        ///     preconditions:
        ///     - Nodes must not be null
        /// </summary>
        /// <param name="nodes">list of nodes used for creating the new list</param>
        /// <param name="newClientInterfaceListHandler">reference to the newly created list handler</param>
        /// <returns>result object of drag and drop - handling</returns>
        [CanBeNull]
        protected IWriteList CreateNewWriteList(
            [NotNull] IReadOnlyList<ListDataNode> nodes, out IInterfaceListHandler newClientInterfaceListHandler)
        {
            // The out parameter must be assigned on every path; it stays null when the folder
            // cannot be resolved and Create is skipped.
            newClientInterfaceListHandler = null;
            // Returns null when no handler service exists or the evaluated root is not a write
            // list folder.
            return WriteListFolder?.Create(nodes, out newClientInterfaceListHandler);
        }

        /// <summary>
        ///     create a new read list
        ///     preconditions:
        ///     - Nodes must not be null
        /// </summary>
        /// <param name="nodes">list of nodes used for creating the new list</param>
        /// <param name="newClientInterfaceListHandler">reference to the newly created list handler</param>
        /// <returns>result object of drag and drop - handling</returns>
        [CanBeNull]
        protected IReadList CreateNewReadList([NotNull] IReadOnlyList<ListDataNode> nodes,
            out IInterfaceListHandler newClientInterfaceListHandler)
        {
            newClientInterfaceListHandler = null;
            // Returns null when no handler service exists or the evaluated root is not a read list
            // folder.
            return ReadListFolder?.Create(nodes, out newClientInterfaceListHandler);
        }

        /// <summary>
        ///     create a new method list
        ///     preconditions:
        ///     - Nodes must not be null
        /// </summary>
        /// <param name="nodes">list of nodes used for creating the new list</param>
        /// <param name="newClientInterfaceListHandler">reference to the newly created list handler</param>
        /// <returns>result object of drag and drop - handling</returns>
        [CanBeNull]
        protected IMethodList CreateNewMethodList([NotNull] IReadOnlyList<ListDataNode> nodes,
            out IInterfaceListHandler newClientInterfaceListHandler)
        {
            newClientInterfaceListHandler = null;
            // Returns null when no handler service exists or the evaluated root is not a method
            // list folder.
            return MethodListFolder?.Create(nodes, out newClientInterfaceListHandler);
        }

        /// <summary>
        ///     create a new write list
        ///     preconditions:
        ///     - Nodes must not be null
        /// </summary>
        /// <param name="nodes">list of nodes used for creating the new list</param>
        /// <param name="newClientInterfaceListHandler">reference to the newly created list handler</param>
        /// <returns>result object of drag and drop - handling</returns>
        [CanBeNull]
        protected IWriteList CreateNewWriteList(
            [NotNull] IReadOnlyList<UaDataNode> nodes, out IInterfaceListHandler newClientInterfaceListHandler)
        {
            // Same as the ListDataNode overload, but passes UaDataNode items straight to the
            // folder's Create.
            newClientInterfaceListHandler = null;
            return WriteListFolder?.Create(nodes, out newClientInterfaceListHandler);
        }

        /// <summary>
        ///     create a new read list
        ///     preconditions:
        ///     - Nodes must not be null
        /// </summary>
        /// <param name="nodes">list of nodes used for creating the new list</param>
        /// <param name="newClientInterfaceListHandler">reference to the newly created list handler</param>
        /// <returns>result object of drag and drop - handling</returns>
        [CanBeNull]
        protected IReadList CreateNewReadList([NotNull] IReadOnlyList<UaDataNode> nodes,
            out IInterfaceListHandler newClientInterfaceListHandler)
        {
            newClientInterfaceListHandler = null;
            return ReadListFolder?.Create(nodes, out newClientInterfaceListHandler);
        }

        /// <summary>
        ///     create a new method list
        ///     preconditions:
        ///     - Nodes must not be null
        /// </summary>
        /// <param name="nodes">list of nodes used for creating the new list</param>
        /// <param name="newClientInterfaceListHandler">reference to the newly created list handler</param>
        /// <returns>result object of drag and drop - handling</returns>
        [CanBeNull]
        protected IMethodList CreateNewMethodList([NotNull] IReadOnlyList<UaDataNode> nodes,
            out IInterfaceListHandler newClientInterfaceListHandler)
        {
            newClientInterfaceListHandler = null;
            return MethodListFolder?.Create(nodes, out newClientInterfaceListHandler);
        }

        /// <summary>
        /// Recursive check over a subtree; returns false at the first name containing a double
        /// quote. Recursion depth follows tree depth.
        /// </summary>
        private bool CheckIfChildNodeNamesAreValid(List<ListDataNode> nodes)
        {
            foreach (var node in nodes)
            {
                if (node.NodeName.Contains("\""))
                    return false;

                // A node without children needs no further check, so the loop moves on to its
                // sibling.
                if (!node.HasChildren) continue;

                // The children are copied into a list once so that the quote test and the
                // recursion walk the same snapshot.
                var children = node.Children.ToList();
                if (children.Any(child => child.NodeName.Contains("\"")))
                    return false;

                foreach (var child in children)
                {
                    // Each grandchild level is checked by recursing on the child's own children,
                    // so names are tested at every depth.
                    if (child.HasChildren && !CheckIfChildNodeNamesAreValid(child.Children.ToList()))
                        return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Immutable carrier for one drop result; only Data can be set after construction, and
        /// every member is reachable only through INodeDragDropResult.
        /// </summary>
        protected class ResultParamter : INodeDragDropResult
        {
            private readonly IInterfaceListHandler m_ClientInterfaceListHandler;
            private readonly ClientInterfaceListTypes.Types m_ClientInterfaceType;
            private readonly string m_CoreObjectId;
            private readonly string m_CorrespondingClientInterfaceId;
            private readonly IDataNode m_DataNode;

            public ResultParamter(IInterfaceListHandler interfaceListHandler,
                ClientInterfaceListTypes.Types clientInterfaceType, IDataNode dataNode,
                string coreObjectId, string correspondingClientInterfaceId)
            {
                m_ClientInterfaceListHandler = interfaceListHandler;
                m_ClientInterfaceType = clientInterfaceType;
                m_DataNode = dataNode;
                m_CoreObjectId = coreObjectId;
                m_CorrespondingClientInterfaceId = correspondingClientInterfaceId;
            }

            /// <summary>
            /// The one writable member, left for the consumer to attach extra payload to the
            /// result.
            /// </summary>
            object INodeDragDropResult.Data { get; set; }

            IInterfaceListHandler INodeDragDropResult.ClientInterfaceListHandler => m_ClientInterfaceListHandler;

            ClientInterfaceListTypes.Types INodeDragDropResult.ClientInterfaceType => m_ClientInterfaceType;

            IDataNode INodeDragDropResult.DataNode => m_DataNode;

            string INodeDragDropResult.CorrespondingClientInterfaceId => m_CorrespondingClientInterfaceId;

            string INodeDragDropResult.CoreObjectId => m_CoreObjectId;
        }
    }
}
