using Siemens.Welrator.OpcUa.BusinessLogic.Base;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
using Siemens.Welrator.OpcUa.BusinessLogic.Feedback;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Services.NodeServices
{
    /// <summary>
    /// This service class provides methods for handling of list nodes.
    /// </summary>
    internal class ListNodeService : ListNodeServiceBase, IListNodeService
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="configurationObjectId">Core object id of the configuration object the navigator is opened for.</param>
        /// <param name="opcUaService">Current opc ua service.</param>
        public ListNodeService(string configurationObjectId, IOpcUaService opcUaService)
            : base(configurationObjectId, opcUaService) { }

        #region IListNodeService Members

        /// <summary>
        /// This method creates a new method list with the given nodes(meaning their contents) in the specified folder.
        /// </summary>
        /// <param name="nodes">Nodes for new method list.</param>
        /// <param name="folder">Folder of the new method list.</param>
        /// <param name="newClientInterfaceListHandler">ClientInterfaceListHandler containing the new method list.</param>
        /// <returns>Method List created.</returns>
        IMethodList IListNodeService.CreateNewMethodList(IReadOnlyList<ListDataNode> nodes, IMethodListFolder folder, out IInterfaceListHandler newClientInterfaceListHandler)
        {
            // Fallback in case of unexpected events.
            newClientInterfaceListHandler = null;

            // Every early return leaves the out handler null because of the assignment at the top.
            if (nodes == null)
            {
                return null;
            }

            if (folder == null)
            {
                return null;
            }

            // MethodList can have 0 or 1 node/-s
            if (nodes.Count > 1)
            {
                return null;
            }

            // The new client interface is named after the single selected node.
            string clientInterfaceName = nodes.Count > 0 ? nodes[0].NodeName : null;
            string clientInterfaceCoreObjectId = m_NodeSelectionProviderService?.GetSelectedClientInterfaceId();

            // Check whether node is of interest for MethodLists.
            List<ListDataNode> validDataNodes = EvaluateCandidatesForObjectNodeInsertion(nodes, IsNodeOfInterestForMethodLists);

            // Feedback is shown, and the out handler stays null.
            if (validDataNodes.Count == 0)
            {
                // All node types are invalid.
                ShowFeedback(FeedbackMessageCodes.NoValidNodesFoundForListType);
                return null;
            }

            // Start index 0, because the list is newly created and still empty.
            newClientInterfaceListHandler = CreateInterfaceListHandler(validDataNodes, 0, folder, clientInterfaceName, clientInterfaceCoreObjectId);

            // If no handler could be created, no tree node is built and nothing is stored. The out
            // parameter is already null.
            if (newClientInterfaceListHandler == null)
            {
                return null;
            }

            IMethodList methodList = TreeNodeFactory.CreateMethodList(newClientInterfaceListHandler.Name,
                newClientInterfaceListHandler.CoreObjectId,
                newClientInterfaceListHandler.Id,
                m_ServiceFactory,
                folder,
                CheckOnInterfaceWithSameNameExists);

            // The list is attached to the folder before it is persisted, so the tree shows it even
            // if storing fails later.
            folder.AddNode(methodList);

            // Persisted under the new handler's Id, not under the selected interface id read
            // above.
            StoreClientInterfaceListInCoreObject(newClientInterfaceListHandler.Id);

            return methodList;
        }

        /// <summary>
        /// This method creates a new method list with the given nodes(meaning their contents) in the specified folder.
        /// </summary>
        /// <param name="nodes">Nodes for new method list.</param>
        /// <param name="folder">Folder of the new method list.</param>
        /// <param name="newClientInterfaceListHandler">ClientInterfaceListHandler containing the new method list.</param>
        /// <returns>Method List created.</returns>
        IMethodList IListNodeService.CreateNewMethodList(IReadOnlyList<UaDataNode> nodes, IMethodListFolder folder, out IInterfaceListHandler newClientInterfaceListHandler)
        {
            // Fallback in case of unexpected events.
            newClientInterfaceListHandler = null;

            // Same flow as the ListDataNode overload for method lists, working on UaDataNode.
            if (nodes == null)
            {
                return null;
            }

            if (folder == null)
            {
                return null;
            }

            // MethodList can have 0 or 1 node/-s
            if (nodes.Count > 1)
            {
                return null;
            }

            string clientInterfaceName = nodes.Count > 0 ? nodes[0].NodeName : null;
            string clientInterfaceCoreObjectId = m_NodeSelectionProviderService?.GetSelectedClientInterfaceId();

            // Check whether node is of interest for MethodLists.
            List<UaDataNode> validDataNodes = EvaluateCandidatesForObjectNodeInsertion(nodes, IsNodeOfInterestForMethodLists);

            if (validDataNodes.Count == 0)
            {
                // All node types are invalid.
                ShowFeedback(FeedbackMessageCodes.NoValidNodesFoundForListType);
                return null;
            }

            newClientInterfaceListHandler = CreateInterfaceListHandler(validDataNodes, 0, folder, clientInterfaceName, clientInterfaceCoreObjectId);

            if (newClientInterfaceListHandler == null)
            {
                return null;
            }

            IMethodList methodList = TreeNodeFactory.CreateMethodList(newClientInterfaceListHandler.Name,
                newClientInterfaceListHandler.CoreObjectId,
                newClientInterfaceListHandler.Id,
                m_ServiceFactory,
                folder,
                CheckOnInterfaceWithSameNameExists);

            folder.AddNode(methodList);

            StoreClientInterfaceListInCoreObject(newClientInterfaceListHandler.Id);

            return methodList;
        }

        /// <summary>
        /// This method creates a new read list with the given nodes(meaning their contents) in the specified folder.
        /// </summary>
        /// <param name="nodes">Nodes for new read list.</param>
        /// <param name="folder">Folder of the new read list.</param>
        /// <param name="newClientInterfaceListHandler">ClientInterfaceListHandler containing the new read list.</param>
        /// <returns>Read List created.</returns>
        IReadList IListNodeService.CreateNewReadList(IReadOnlyList<ListDataNode> nodes, IReadListFolder folder, out IInterfaceListHandler newClientInterfaceListHandler)
        {
            // Fallback in case of unexpected events.
            newClientInterfaceListHandler = null;

            // Same flow as the method list overloads, using the read list filter and factory.
            if (nodes == null)
            {
                return null;
            }

            if (folder == null)
            {
                return null;
            }

            // ReadList can have 0 or 1 node/-s
            if (nodes.Count > 1)
            {
                return null;
            }

            string clientInterfaceName = nodes.Count > 0 ? nodes[0].NodeName : null;
            string clientInterfaceCoreObjectId = m_NodeSelectionProviderService?.GetSelectedClientInterfaceId();

            // Check whether node is of interest for ReadLists.
            List<ListDataNode> validDataNodes = EvaluateCandidatesForObjectNodeInsertion(nodes, IsNodeOfInterestForReadLists);

            if (validDataNodes.Count == 0)
            {
                // All node types are invalid.
                ShowFeedback(FeedbackMessageCodes.NoValidNodesFoundForListType);
                return null;
            }

            newClientInterfaceListHandler = CreateInterfaceListHandler(validDataNodes, 0, folder, clientInterfaceName, clientInterfaceCoreObjectId);

            if (newClientInterfaceListHandler == null)
            {
                return null;
            }

            IReadList readList = TreeNodeFactory.CreateReadList(newClientInterfaceListHandler.Name,
                newClientInterfaceListHandler.CoreObjectId,
                newClientInterfaceListHandler.Id,
                m_ServiceFactory,
                folder,
                CheckOnInterfaceWithSameNameExists);

            folder.AddNode(readList);

            StoreClientInterfaceListInCoreObject(newClientInterfaceListHandler.Id);

            return readList;
        }

        /// <summary>
        /// This method creates a new read list with the given nodes(meaning their contents) in the specified folder.
        /// </summary>
        /// <param name="nodes">Nodes for new read list.</param>
        /// <param name="folder">Folder of the new read list.</param>
        /// <param name="newClientInterfaceListHandler">ClientInterfaceListHandler containing the new read list.</param>
        /// <returns>Read List created.</returns>
        IReadList IListNodeService.CreateNewReadList(IReadOnlyList<UaDataNode> nodes, IReadListFolder folder, out IInterfaceListHandler newClientInterfaceListHandler)
        {
            // Fallback in case of unexpected events.
            newClientInterfaceListHandler = null;

            // Same flow as the ListDataNode read list overload, working on UaDataNode.
            if (nodes == null)
            {
                return null;
            }

            if (folder == null)
            {
                return null;
            }

            // ReadList can have 0 or 1 node/-s
            if (nodes.Count > 1)
            {
                return null;
            }

            string clientInterfaceName = nodes.Count > 0 ? nodes[0].NodeName : null;
            string clientInterfaceCoreObjectId = m_NodeSelectionProviderService?.GetSelectedClientInterfaceId();

            // Check whether node is of interest for ReadLists.
            List<UaDataNode> validDataNodes = EvaluateCandidatesForObjectNodeInsertion(nodes, IsNodeOfInterestForReadLists);

            if (validDataNodes.Count == 0)
            {
                // All node types are invalid.
                ShowFeedback(FeedbackMessageCodes.NoValidNodesFoundForListType);
                return null;
            }

            newClientInterfaceListHandler = CreateInterfaceListHandler(validDataNodes, 0, folder, clientInterfaceName, clientInterfaceCoreObjectId);

            if (newClientInterfaceListHandler == null)
            {
                return null;
            }

            IReadList readList = TreeNodeFactory.CreateReadList(newClientInterfaceListHandler.Name,
                newClientInterfaceListHandler.CoreObjectId,
                newClientInterfaceListHandler.Id,
                m_ServiceFactory,
                folder,
                CheckOnInterfaceWithSameNameExists);

            folder.AddNode(readList);

            StoreClientInterfaceListInCoreObject(newClientInterfaceListHandler.Id);

            return readList;
        }

        /// <summary>
        /// This method creates a new write list with the given nodes(meaning their contents) in the specified folder.
        /// </summary>
        /// <param name="nodes">Nodes for new write list.</param>
        /// <param name="folder">Folder of the new write list.</param>
        /// <param name="newClientInterfaceListHandler">ClientInterfaceListHandler containing the new write list.</param>
        /// <returns>Write List created.</returns>
        IWriteList IListNodeService.CreateNewWriteList(IReadOnlyList<ListDataNode> nodes, IWriteListFolder folder, out IInterfaceListHandler newClientInterfaceListHandler)
        {
            // Fallback in case of unexpected events.
            newClientInterfaceListHandler = null;

            // Same flow as the read list overloads, using the write list filter and factory.
            if (nodes == null)
            {
                return null;
            }

            if (folder == null)
            {
                return null;
            }

            // WriteList can have 0 or 1 node/-s
            if (nodes.Count > 1)
            {
                return null;
            }

            string clientInterfaceName = nodes.Count > 0 ? nodes[0].NodeName : null;
            string clientInterfaceCoreObjectId = m_NodeSelectionProviderService?.GetSelectedClientInterfaceId();

            // Check whether node is of interest for WriteLists.
            List<ListDataNode> validDataNodes = EvaluateCandidatesForObjectNodeInsertion(nodes, IsNodeOfInterestForWriteLists);

            if (validDataNodes.Count == 0)
            {
                // All node types are invalid.
                ShowFeedback(FeedbackMessageCodes.NoValidNodesFoundForListType);
                return null;
            }

            newClientInterfaceListHandler = CreateInterfaceListHandler(validDataNodes, 0, folder, clientInterfaceName, clientInterfaceCoreObjectId);

            if (newClientInterfaceListHandler == null)
            {
                return null;
            }

            IWriteList writeList = TreeNodeFactory.CreateWriteList(newClientInterfaceListHandler.Name,
                newClientInterfaceListHandler.CoreObjectId,
                newClientInterfaceListHandler.Id,
                m_ServiceFactory,
                folder,
                CheckOnInterfaceWithSameNameExists);

            folder.AddNode(writeList);

            StoreClientInterfaceListInCoreObject(newClientInterfaceListHandler.Id);

            return writeList;
        }

        /// <summary>
        /// This method creates a new write list with the given nodes(meaning their contents) in the specified folder.
        /// </summary>
        /// <param name="nodes">Nodes for new write list.</param>
        /// <param name="folder">Folder of the new write list.</param>
        /// <param name="newClientInterfaceListHandler">ClientInterfaceListHandler containing the new write list.</param>
        /// <returns>Write List created.</returns>
        IWriteList IListNodeService.CreateNewWriteList(IReadOnlyList<UaDataNode> nodes, IWriteListFolder folder, out IInterfaceListHandler newClientInterfaceListHandler)
        {
            // Fallback in case of unexpected events.
            newClientInterfaceListHandler = null;

            // Same flow as the ListDataNode write list overload, working on UaDataNode.
            if (nodes == null)
            {
                return null;
            }

            if (folder == null)
            {
                return null;
            }

            // WriteList can have 0 or 1 node/-s
            if (nodes.Count > 1)
            {
                return null;
            }

            string clientInterfaceName = nodes.Count > 0 ? nodes[0].NodeName : null;
            string clientInterfaceCoreObjectId = m_NodeSelectionProviderService?.GetSelectedClientInterfaceId();

            // Check whether node is of interest for WriteLists.
            List<UaDataNode> validDataNodes = EvaluateCandidatesForObjectNodeInsertion(nodes, IsNodeOfInterestForWriteLists);

            if (validDataNodes.Count == 0)
            {
                // All node types are invalid.
                ShowFeedback(FeedbackMessageCodes.NoValidNodesFoundForListType);
                return null;
            }

            newClientInterfaceListHandler = CreateInterfaceListHandler(validDataNodes, 0, folder, clientInterfaceName, clientInterfaceCoreObjectId);

            if (newClientInterfaceListHandler == null)
            {
                return null;
            }

            IWriteList writeList = TreeNodeFactory.CreateWriteList(newClientInterfaceListHandler.Name,
                newClientInterfaceListHandler.CoreObjectId,
                newClientInterfaceListHandler.Id,
                m_ServiceFactory,
                folder,
                CheckOnInterfaceWithSameNameExists);

            folder.AddNode(writeList);

            StoreClientInterfaceListInCoreObject(newClientInterfaceListHandler.Id);

            return writeList;
        }

        /// <summary>
        /// This method deletes list content, which is read list or write list
        /// </summary>
        /// <param name="data">List content to be deleted</param>
        /// <param name="writeContent">method to write list content to XML</param>
        /// <param name="setSelectedRow">method to update the selected row</param>
        /// <param name="findNode">Method to find a node.</param>
        void IListNodeService.Delete(object data, Action<IInterfaceListHandler> writeContent, Action<string, IDataNode> setSelectedRow, Func<string, IList, IDataNode> findNode)
        {
            // Any other data type, or null, is ignored silently.
            Dictionary<string, object> dataToDelete = data as Dictionary<string, object>;
            if (dataToDelete == null)
            {
                return;
            }

            // Both keys must be present. Otherwise the call is ignored without feedback.
            if (!(dataToDelete.ContainsKey("ListHandler") && dataToDelete.ContainsKey("CommandObjects")))
            {
                return;
            }

            // The value must be a List<IInterfaceListHandler>. Other collection types end the
            // call.
            List<IInterfaceListHandler> listHandlers = dataToDelete["ListHandler"] as List<IInterfaceListHandler>;
            if (listHandlers == null)
            {
                return;
            }

            string clientInterfaceCoreObjectId = m_NodeSelectionProviderService?.GetSelectedClientInterfaceId();

            // Deletion targets the list of the currently selected client interface. Nothing
            // happens when none is found.
            IInterfaceListHandler listHandler = FindClientInterfaceListHandler(clientInterfaceCoreObjectId);
            if (listHandler == null)
            {
                return;
            }

            // A value that is not an IList yields null, and that null is handed to findNode
            // unchanged.
            IList commands = dataToDelete["CommandObjects"] as IList;

            // The node to reselect is looked up before any node is removed, so the lookup runs on
            // the list as it was when the delete was requested.
            IDataNode selectedNode = findNode?.Invoke("ReadWrite", commands);

            foreach (IInterfaceListHandler contentToDelete in listHandlers)
            {
                foreach (object node in contentToDelete.GetListNodes())
                {
                    // Nodes are removed from the selected interface's list handler. The handlers
                    // passed in only supply which nodes to remove.
                    listHandler.RemoveNode(node);
                }
            }

            // The list is persisted first. Then its content is written, and only after that is the
            // row selection restored.
            StoreClientInterfaceListInCoreObject(clientInterfaceCoreObjectId);
            writeContent?.Invoke(listHandler);
            setSelectedRow?.Invoke("ReadWrite", selectedNode);
        }

        /// <summary>
        /// This method inserts the given nodes (meaning their contents) into the currently selected ClientInterfaceList.
        /// </summary>
        /// <param name="uaDataNodes">Nodes to insert.</param>
        /// <param name="inStartIndex">Insert position of the node list.</param>
        /// <param name="guiUpdater">Instance of the GuiUpdater.</param>
        /// <returns>The modified or new ClientInterfaceListHandler.</returns>
        IInterfaceListHandler IListNodeService.Insert(IReadOnlyCollection<UaDataNode> uaDataNodes, int inStartIndex, IGuiUpdater guiUpdater)
        {
            // A null or empty selection returns null without feedback.
            if (uaDataNodes == null)
            {
                return null;
            }

            if (uaDataNodes.Count == 0)
            {
                return null;
            }

            // Do not forget this, it must be stored later.
            string clientInterfaceCoreObjectId = m_NodeSelectionProviderService?.GetSelectedClientInterfaceId();
            // Without a selected client interface list there is nothing to insert into.
            IInterfaceListHandler currentClientInterfaceListHandler = FindClientInterfaceListHandler(clientInterfaceCoreObjectId);

            if (currentClientInterfaceListHandler == null)
            {
                return null;
            }

            // The list type decides which nodes the filter accepts.
            ClientInterfaceListTypes.Types interfaceType = GetInterfaceType(clientInterfaceCoreObjectId);

            // All UA nodes are converted first. Filtering and de-duplication then work on
            // ListDataNode only.
            List<ListDataNode> listDataNodes = uaDataNodes.Select(NodeFactory.ConvertToListDataNode).ToList();

            // Filter invalid nodes and create unique ones (handles arrays).
            List<ListDataNode> uniqueDataNodes = FilterValidNodesAndCreateUniqueNodes(
                currentClientInterfaceListHandler,
                interfaceType,
                listDataNodes,
                clientInterfaceCoreObjectId,
                guiUpdater);

            // Null from the filter ends the insertion before anything is added or stored.
            if (uniqueDataNodes == null)
            {
                return null;
            }

            // This overload inserts front to back with an increasing index instead of a reverse
            // walk, so the start index is first brought into range for the current element count
            // before the loop.
            int nodeIndex = ListNodeServiceBase.EvaluateStartIndex(inStartIndex, currentClientInterfaceListHandler.NumberOfElements());

            // Add node if they are valid and unique.
            foreach (ListDataNode listDataNode in uniqueDataNodes)
            {
                currentClientInterfaceListHandler.AddNode(listDataNode, nodeIndex);

                // Each following node goes one position further, which keeps the input order
                // without reversing.
                nodeIndex = nodeIndex + 1;
            }

            // Persisted under the id read before the insertion, so a selection change during the
            // call does not redirect storage.
            StoreClientInterfaceListInCoreObject(clientInterfaceCoreObjectId);

            return currentClientInterfaceListHandler;
        }

        /// <summary>
        /// This method inserts the given nodes (meaning their contents) into the currently selected ClientInterfaceList.
        /// </summary>
        /// <param name="nodes">Nodes to insert.</param>
        /// <param name="startIndex">Start index of the node list.</param>
        /// <param name="guiUpdater">Instance of the GuiUpdater.</param>
        /// <param name="isObject">The node list represents an OPC UA structure (UDT).</param>
        /// <param name="uniqueDataNodes">Unique nodes detected, MaxArrayLength set to 1.</param>
        /// <param name="hasErrors">Returns true if validity checks have failed.</param>
        /// <returns>The modified or new ClientInterfaceListHandler.</returns>
        IInterfaceListHandler IListNodeService.Insert(IReadOnlyCollection<ListDataNode> nodes, int startIndex, IGuiUpdater guiUpdater, bool isObject, out IReadOnlyList<ListDataNode> uniqueDataNodes, out bool hasErrors)
        {
            uniqueDataNodes = null;
            hasErrors = false;

            // Unlike the UaDataNode overload without out parameters, an empty or null input is
            // reported through hasErrors.
            if (nodes == null)
            {
                hasErrors = true;
                return null;
            }

            if (nodes.Count == 0)
            {
                hasErrors = true;
                return null;
            }

            // Do not forget this, it must be stored later.
            string clientInterfaceCoreObjectId = m_NodeSelectionProviderService?.GetSelectedClientInterfaceId();
            IInterfaceListHandler currentClientInterfaceListHandler = FindClientInterfaceListHandler(clientInterfaceCoreObjectId);

            // A missing selected list counts as an error, not as a request to create one.
            if (currentClientInterfaceListHandler == null)
            {
                hasErrors = true;
                return null;
            }

            ClientInterfaceListTypes.Types interfaceType = GetInterfaceType(clientInterfaceCoreObjectId);

            // Starts as the unfiltered input. This is replaced only when the selection is a
            // structure.
            IReadOnlyCollection<ListDataNode> validNodes = nodes;

            // Only structure (UDT) selections are pre-filtered by list type. Plain nodes go
            // straight to the uniqueness check, which is also told whether the selection is an
            // object.
            if (isObject)
            {
                validNodes = EvaluateCandidatesForObjectNodeInsertion(nodes, interfaceType);
                if (validNodes.Count == 0)
                {
                    // All node types are invalid.
                    ShowFeedback(FeedbackMessageCodes.NoValidNodesFoundForListType);
                    hasErrors = true;
                    return null;
                }
            }

            // From here on the type-filtered set is used when isObject is true, and the input as
            // given otherwise.
            IReadOnlyCollection<ListDataNode> dataNodes = validNodes;

            // Filter invalid nodes and create unique ones (handles arrays).
            List<ListDataNode> currentUniqueDataNodes = EvaluateUniqueNodes(
                currentClientInterfaceListHandler,
                interfaceType,
                dataNodes,
                clientInterfaceCoreObjectId,
                guiUpdater,
                isObject);

            if (currentUniqueDataNodes == null)
            {
                hasErrors = true;
                return null;
            }

            // Null and empty are handled apart. Only an empty result produces user feedback here,
            // so a null result returns without a message from this method.
            if (currentUniqueDataNodes.Count == 0)
            {
                ShowFeedback(FeedbackMessageCodes.NoValidNodesFoundForListType);
                hasErrors = true;
                return null;
            }

            // The limit is checked against the count after de-duplication and before any AddNode,
            // so an oversized insertion leaves the list untouched.
            if (DoesAdditionExceedNodeLimit(currentClientInterfaceListHandler, interfaceType, currentUniqueDataNodes.Count))
            {
                hasErrors = true;
                return null;
            }

            // Whether structure arrays are allowed depends on the controller target, not on the
            // list type.
            bool structureSupportForArrays = m_FeatureService.IsFeatureSupported(m_ControllerTarget, OpcUaFeatures.Feature.ClientGenerateUdtsForStructs);

            // Structure arrays are not supported by HMI and Controller platforms before support for this was added.
            foreach (ListDataNode listDataNode in currentUniqueDataNodes)
            {
                // A single struct array aborts the whole insertion. No node of the selection is
                // added, even the ones that would be supported.
                if (listDataNode.IsArray && listDataNode.IsStruct && !structureSupportForArrays)
                {
                    ShowFeedback(FeedbackMessageCodes.StructureNodeArraysNotSupported);

                    hasErrors = true;
                    return null;
                }
            }

            // The out value is set only after every check has passed. On any early return the
            // caller gets null and hasErrors true, and the list is unchanged.
            uniqueDataNodes = currentUniqueDataNodes;

            // Copied to an array so the loop below can index from the end.
            ListDataNode[] reversedNodes = currentUniqueDataNodes.ToArray();

            // Add node if they are valid and unique.
            for (int index = reversedNodes.Length - 1; index >= 0; --index)
            {
                currentClientInterfaceListHandler.AddNode(reversedNodes[index], startIndex);
            }

            // Stored before the GUI is updated, so the view shows the persisted state.
            StoreClientInterfaceListInCoreObject(clientInterfaceCoreObjectId);

            if (guiUpdater != null)
            {
                // The GUI is told where the block starts. The nodes occupy startIndex onward in
                // their input order.
                guiUpdater.InsertContent(currentClientInterfaceListHandler, startIndex);
            }

            return currentClientInterfaceListHandler;
        }

        /// <summary>
        /// This method converts the given OPC UA nodes and inserts them into the currently selected ClientInterfaceList.
        /// </summary>
        /// <param name="nodes">Nodes to insert.</param>
        /// <param name="startIndex">Start index of the node list.</param>
        /// <param name="guiUpdater">Instance of the GuiUpdater.</param>
        /// <param name="isObject">The node list represents an OPC UA structure (UDT).</param>
        /// <param name="uniqueDataNodes">Unique nodes detected, MaxArrayLength set to 1.</param>
        /// <param name="hasErrors">Returns true if validity checks have failed.</param>
        /// <returns>The modified or new ClientInterfaceListHandler.</returns>
        IInterfaceListHandler IListNodeService.Insert(IReadOnlyCollection<UaDataNode> nodes, int startIndex, IGuiUpdater guiUpdater, bool isObject, out IReadOnlyList<ListDataNode> uniqueDataNodes, out bool hasErrors)
        {
            uniqueDataNodes = null;
            hasErrors = false;

            // Null and empty are treated alike and count as errors.
            if (nodes == null || nodes.Count == 0)
            {
                hasErrors = true;
                return null;
            }

            // The id is read once and reused for lookup, type and storage, so all three refer to
            // the same interface.
            string selectedInterfaceId = m_NodeSelectionProviderService?.GetSelectedClientInterfaceId();
            IInterfaceListHandler targetListHandler = FindClientInterfaceListHandler(selectedInterfaceId);

            if (targetListHandler == null)
            {
                hasErrors = true;
                return null;
            }

            ClientInterfaceListTypes.Types interfaceType = GetInterfaceType(selectedInterfaceId);

            IReadOnlyCollection<UaDataNode> candidateNodes = nodes;

            // Type filtering applies only to structure selections. Otherwise all nodes are
            // converted and checked for uniqueness below.
            if (isObject)
            {
                candidateNodes = EvaluateCandidatesForObjectNodeInsertion(nodes, interfaceType);
                if (candidateNodes.Count == 0)
                {
                    // None of the nodes fits the list type.
                    ShowFeedback(FeedbackMessageCodes.NoValidNodesFoundForListType);
                    hasErrors = true;
                    return null;
                }
            }

            // Conversion to ListDataNode happens after type filtering, so rejected UA nodes are
            // never converted.
            List<ListDataNode> convertedNodes = candidateNodes.Select(NodeFactory.ConvertToListDataNode).ToList();

            // Keep only valid nodes that are not yet part of the list.
            List<ListDataNode> nodesToAdd = EvaluateUniqueNodes(
                targetListHandler,
                interfaceType,
                convertedNodes,
                selectedInterfaceId,
                guiUpdater,
                isObject);

            if (nodesToAdd == null)
            {
                hasErrors = true;
                return null;
            }

            // An empty result means every node was filtered out, for example as a duplicate
            // already in the list. This gets feedback, while null does not.
            if (nodesToAdd.Count == 0)
            {
                ShowFeedback(FeedbackMessageCodes.NoValidNodesFoundForListType);
                hasErrors = true;
                return null;
            }

            if (DoesAdditionExceedNodeLimit(targetListHandler, interfaceType, nodesToAdd.Count))
            {
                hasErrors = true;
                return null;
            }

            bool arraysOfStructsSupported = m_FeatureService.IsFeatureSupported(m_ControllerTarget, OpcUaFeatures.Feature.ClientGenerateUdtsForStructs);

            // Any struct array in the selection rejects all nodes when the target lacks the
            // feature.
            if (nodesToAdd.Any(node => node.IsArray && node.IsStruct && !arraysOfStructsSupported))
            {
                ShowFeedback(FeedbackMessageCodes.StructureNodeArraysNotSupported);
                hasErrors = true;
                return null;
            }

            // Set only once all checks pass, so a failed insertion always reports null here.
            uniqueDataNodes = nodesToAdd;

            // Insert from the last node on, so that all end up at the start index in their original order.
            ListDataNode[] nodeArray = nodesToAdd.ToArray();
            // Same reverse walk as the ListDataNode overload. Forward insertion at a fixed index
            // would leave the nodes reversed.
            for (int position = nodeArray.Length - 1; position >= 0; position--)
            {
                targetListHandler.AddNode(nodeArray[position], startIndex);
            }

            // Persisted before the GUI update, so the view reflects the stored list.
            StoreClientInterfaceListInCoreObject(selectedInterfaceId);

            // Without a GuiUpdater the list is still changed and stored. Only the view is not
            // refreshed here.
            guiUpdater?.InsertContent(targetListHandler, startIndex);

            return targetListHandler;
        }

        /// <summary>
        /// Explicit interface member that forwards to the base class implementation.
        /// </summary>
        ClientInterfaceListTypes.Types IListNodeService.CurrentInterfaceListType()
        {
            return CurrentInterfaceListType();
        }

        /// <summary>
        /// Get currently selected IInterfaceListHandler
        /// </summary>
        /// <returns>ClientInterfaceListHandler</returns>
        IInterfaceListHandler IListNodeService.GetSelectedClientInterfaceListHandler()
        {
            // Explicit interface member that returns the base class result unchanged, which may be
            // null.
            return GetSelectedClientInterfaceListHandler();
        }

        #endregion
    }
}
