/*
 * Handles drops from a SIMATIC tag list onto the OPC UA server interface grid. The Replace… paths
 * copy each dragged node's LocalData value onto consecutive existing rows, starting at the drop
 * target. The DragDrop… paths strip the dragged nodes' local data and insert them into a list
 * handler. Every path finds or creates the configuration object's SIMATIC list, stores it back
 * through IServerInterfaceListNodeService, and then asks the optional IGuiUpdater to rebuild or
 * extend the grid. The configuration object id, service factory and OPC UA service passed to the
 * constructor are used by every lookup and store.
 */
using JetBrains.Annotations;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.ObjectFrame.Extensions;
using Siemens.Automation.OpcUa.Bl.Language.DataHandler;
using Siemens.Welrator.OpcUa.Base.Types;
using Siemens.Welrator.OpcUa.BusinessLogic.Base;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using System.Collections.Generic;
using System.Linq;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Services.NodeServices
{
    internal class ServerInterfaceGridDragDropEngine : CommonDragDropForServerInterface
    {
        /// <summary>
        /// Name of the property copied from each dragged node onto its target row. Every replace
        /// path reads and writes this same property.
        /// </summary>
        private const string s_LocalData = "LocalData";

        private IFeatureChecker m_FeatureChecker;

        public ServerInterfaceGridDragDropEngine([NotNull] string clientConfigurationObjectId, [NotNull] IOpcUaService opcUaService)
            : base(clientConfigurationObjectId, opcUaService)
        {
            m_FeatureChecker = new FeatureChecker(opcUaService.ServiceFactory, clientConfigurationObjectId);
        }

        /// <summary>
        /// Uses the drop row's own position among the rows under its parent as the first target,
        /// then gives each selected node the next row. Selected nodes past the end of that row list
        /// are skipped, not appended. For example, with the row at index 2 among 3 rows and 2
        /// selected nodes, only row 2 is written. The original index, not the advanced one, is
        /// passed to StoreChanges.
        /// </summary>
        public void DragDropToACustomServerInterfaceData(UaDataServerNode serverNode, List<UaDataSimaticNode> selectedNodes, IGuiUpdater guiUpdater)
        {
            var performIndex = serverNode.IndexOf();
            var localIndex = performIndex;
            if (localIndex < 0)
            {
                // A negative position means the row could not be found under its parent, so
                // nothing is changed or stored.
                return;
            }
            var parents = serverNode.GetParentsDataNodesFromExpandedRows();
            if (parents == null)
            {
                return;
            }
            int parentCount = parents.Count;

            foreach (var simaticNode in selectedNodes)
            {
                if (localIndex < parentCount)
                {
                    parents[localIndex].SetPropertyValue(s_LocalData, simaticNode.GetPropertyValue(s_LocalData));
                }
                localIndex++;
            }

            // The fallback label applies only when nothing was selected. Otherwise the
            // configuration object's name is used, which can itself be empty if that object cannot
            // be looked up.
            var name = "Server Interface";
            if (selectedNodes.Count > 0)
            {
                name = GetListName();
            }
            StoreChanges(selectedNodes, performIndex, name);
            guiUpdater?.RebuildGrid();
        }

        /// <summary>
        /// Searches the top-level grid nodes for the one with the same NodeId and returns its
        /// position, or -1. The list is still handed out on a miss, so callers must check the index
        /// as well as the list.
        /// </summary>
        private int IndexOfRootList(UaDataServerNode serverNode, out List<UaDataNode> nodeList)
        {
            nodeList = serverNode.GetRootDataNodes();
            if (nodeList == null)
            {
                return -1;
            }

            for (int i = 0; i < nodeList.Count; i++)
            {
                if (nodeList[i].NodeId == serverNode.NodeId)
                {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// For a nested row, takes its position from IndexOf. It hands out the sibling rows only
        /// when that position is valid, so a negative index always comes with a null list.
        /// </summary>
        private int IndexOfChildList(UaDataServerNode serverNode, out List<UaDataNode> nodeList)
        {
            var index = serverNode.IndexOf();
            nodeList = (index < 0) ? null : serverNode.GetParentsDataNodesFromExpandedRows();
            return index;
        }

        /// <summary>
        /// Picks the row list by nesting level: rows without a parent are matched among the root
        /// nodes by NodeId, and nested rows among their expanded siblings. Then it overwrites
        /// LocalData on consecutive rows, as the other replace paths do. Unlike them, it saves
        /// through the interface-extension store rather than StoreChanges.
        /// </summary>
        public void ReplaceLocalDataFromACompanionSpec(UaDataServerNode serverNode, List<UaDataSimaticNode> selectedNodes, IGuiUpdater guiUpdater)
        {
            if (serverNode == null)
            {
                return;
            }

            List<UaDataNode> nodeList;
            var index = serverNode.Parent == null ? IndexOfRootList(serverNode, out nodeList) : IndexOfChildList(serverNode, out nodeList);
            if (index < 0 || nodeList == null)
            {
                return;
            }

            var nodeListCount = nodeList.Count;
            foreach (var simaticNode in selectedNodes)
            {
                if (index < nodeListCount)
                {
                    nodeList[index].SetPropertyValue(s_LocalData, simaticNode.GetPropertyValue(s_LocalData));
                }
                index++;
            }

            // The list type only tags the returned result. The lookup itself always resolves, or
            // creates, the configuration's SIMATIC list.
            var resultHandlerContainer = TryFindInterfaceListHandler(ServerInterfaceListTypes.Types.Interface);
            if (resultHandlerContainer == null)
            {
                return;
            }
            StoreExtensionDataInCoreObject(resultHandlerContainer.InterfaceListHandler);
            guiUpdater?.RebuildGrid();
        }

        /// <summary>
        /// Acts only when nodes is a collection of UaDataSimaticNode; any other payload is silently
        /// ignored. This overload writes into the stored SIMATIC node list, while the startIndex
        /// overload below writes among the target's siblings.
        /// </summary>
        public void ReplaceLocalData(object nodes, object selectedNode, IGuiUpdater guiUpdater)
        {
            if (nodes is IReadOnlyCollection<UaDataSimaticNode>)
            {
                ReplaceLocalDataImpl((IReadOnlyList<UaDataSimaticNode>)nodes, (UaDataNode)selectedNode, guiUpdater);
            }
        }

        public void ReplaceLocalData(object nodes, object selectedNode, int startIndex, IGuiUpdater guiUpdater)
        {
            if (nodes is IReadOnlyCollection<UaDataSimaticNode>)
            {
                ReplaceLocalDataImpl((IReadOnlyList<UaDataSimaticNode>)nodes, (UaDataNode)selectedNode, startIndex, guiUpdater);
            }
        }

        /// <summary>
        /// Public entry point for drops with an explicit insert position and a browsable target. A
        /// null target is allowed and means insertion at the list root.
        /// </summary>
        public void DragDropNodes(object nodes, int startIndex, IBrowsable dragDropTarget, ServerInterfaceListTypes.Types listType, IGuiUpdater guiUpdater)
        {
            if (nodes is IReadOnlyCollection<UaDataSimaticNode>)
            {
                DragDropNodesImpl((IReadOnlyList<UaDataSimaticNode>)nodes, listType, startIndex, dragDropTarget, guiUpdater);
            }
        }

        /// <summary>
        /// Drops on a grid data node always work against the SimaticNodeList handler. Insertion
        /// position and placement are decided by the target, not by an index from the caller.
        /// </summary>
        public void DragDropNodes(object nodes, object dragDropTarget, IGuiUpdater guiUpdater)
        {
            if (nodes is IReadOnlyCollection<UaDataSimaticNode>
                && nodes is IReadOnlyList<UaDataSimaticNode>)
            {
                DragDropNodesImpl((IReadOnlyList<UaDataSimaticNode>)nodes, ServerInterfaceListTypes.Types.SimaticNodeList, (UaDataNode)dragDropTarget, guiUpdater);
            }
        }

        /// <summary>
        /// Writes into the nodes held by the stored SIMATIC list, starting at the target's position
        /// in that list. A target that is not a UaDataSimaticNode becomes null here, IndexOf
        /// returns -1 because OfType drops nulls, and the method ends without changes.
        /// </summary>
        private void ReplaceLocalDataImpl(IReadOnlyList<UaDataSimaticNode> uaDataNodes, UaDataNode dragDropTarget, IGuiUpdater guiUpdater)
        {
            if (uaDataNodes == null)
            {
                return;
            }

            var resultHandlerContainer = TryFindInterfaceListHandler(ServerInterfaceListTypes.Types.SimaticNodeList);
            if (resultHandlerContainer == null)
            {
                return;
            }
            var childrenNodes = resultHandlerContainer.InterfaceListHandler.GetListNodes().OfType<UaDataSimaticNode>().ToList();
            int localNodesCount = childrenNodes.Count;
            int draggedNodeIndex = childrenNodes.IndexOf(dragDropTarget as UaDataSimaticNode);
            if (draggedNodeIndex < 0)
            {
                return;
            }
            int index = draggedNodeIndex;
            foreach (var simaticNode in uaDataNodes)
            {
                if (index < localNodesCount)
                {
                    childrenNodes[index].SetPropertyValue(s_LocalData, simaticNode.GetPropertyValue(s_LocalData));
                }
                index++;
            }

            var name = "Server Interface";
            if (uaDataNodes.Count > 0)
            {
                name = GetListName();
            }
            StoreChanges(uaDataNodes, draggedNodeIndex, name);
            guiUpdater?.RebuildGrid();
        }

        /// <summary>
        /// Matches by the NodeId of each node's UaVariable service, not by reference. Nodes without
        /// that service never match, and -1 comes back if nothing matches or the target has no
        /// UaVariable.
        /// </summary>
        private static int EvaulateDropIndex(IEnumerable<UaDataNode> uaDataNodes, UaDataNode node)
        {
            int index = 0;
            foreach (var n in uaDataNodes)
            {
                var variable = n.GetService<UaVariable>();
                var targetVariable = node.GetService<UaVariable>();
                if (variable != null && targetVariable != null && variable.NodeId == targetVariable.NodeId)
                {
                    return index;
                }
                index++;
            }

            return -1;
        }

        /// <summary>
        /// For parents that are variables with arguments, the rows come from the parent's expanded
        /// grid rows. The target is found by variable NodeId, because these rows need not be the
        /// same objects as the dropped-on node.
        /// </summary>
        private void ReplaceLocalDataFromAVariableWithArgumentsImpl(IReadOnlyList<UaDataSimaticNode> uaDataNodes, UaDataNode dragDropTarget, UaDataServerNode parent, int startIndex, IGuiUpdater guiUpdater)
        {
            var serverNodes = parent.GetDataNodesFromExpandedRows();
            if (serverNodes.Count == 0)
            {
                return;
            }
            var localNodesCount = serverNodes.Count;
            var nodeIndex = EvaulateDropIndex(serverNodes, dragDropTarget);
            if (nodeIndex < 0)
            {
                return;
            }
            int index = nodeIndex;
            foreach (var simaticNode in uaDataNodes)
            {
                if (index < localNodesCount)
                {
                    serverNodes[index].SetPropertyValue(s_LocalData, simaticNode.GetPropertyValue(s_LocalData));
                }
                index++;
            }

            // The empty-list case has already returned above, so at this point the configuration
            // object's name is always used.
            var name = "Server Interface";
            if (serverNodes.Count > 0)
            {
                name = GetListName();
            }
            StoreChanges(uaDataNodes, nodeIndex, name);
            guiUpdater?.RebuildGrid();
        }

        /// <summary>
        /// Used for parents that are not variables with arguments. The target is located among the
        /// UaDataSimaticNode children, the only ones whose values are written.
        /// </summary>
        private void ReplaceLocalDataFromANonAttributeImpl(IReadOnlyList<UaDataSimaticNode> uaDataNodes, UaDataNode dragDropTarget, UaDataServerNode parent, int startIndex, IGuiUpdater guiUpdater)
        {
            var serverNodes = parent.Children.ToList();
            if (serverNodes.Count == 0)
            {
                return;
            }
            var simaticNodes = serverNodes.OfType<UaDataSimaticNode>().ToList();
            var localNodesCount = simaticNodes.Count;
            var nodeIndex = simaticNodes.IndexOf(dragDropTarget as UaDataSimaticNode);
            if (nodeIndex < 0)
            {
                return;
            }
            int index = nodeIndex;
            foreach (var simaticNode in uaDataNodes)
            {
                if (index < localNodesCount)
                {
                    simaticNodes[index].SetPropertyValue(s_LocalData, simaticNode.GetPropertyValue(s_LocalData));
                }
                index++;
            }

            var name = "Server Interface";
            if (simaticNodes.Count > 0)
            {
                name = GetListName();
            }
            // The written child rows, not the dragged source nodes, are what get passed on for
            // storing.
            StoreChanges(simaticNodes, nodeIndex, name);
            guiUpdater?.RebuildGrid();
        }

        /// <summary>
        /// The choice of branch decides how rows are collected and matched. Variables with
        /// arguments use expanded rows matched by NodeId, and all other server parents use direct
        /// UaDataSimaticNode children matched by identity.
        /// </summary>
        private void ReplaceLocalDataImpl(IReadOnlyList<UaDataSimaticNode> uaDataNodes, UaDataNode dragDropTarget, UaDataServerNode parent, int startIndex, IGuiUpdater guiUpdater)
        {
            if (MethodNodeService.IsVariableWithArguments(parent))
            {
                ReplaceLocalDataFromAVariableWithArgumentsImpl(uaDataNodes, dragDropTarget, parent, startIndex, guiUpdater);
                return;
            }

            ReplaceLocalDataFromANonAttributeImpl(uaDataNodes, dragDropTarget, parent, startIndex, guiUpdater);
        }

        /// <summary>
        /// Same copy loop for a target nested under a SIMATIC node: only that parent's
        /// UaDataSimaticNode children are candidates, and the target must be one of them.
        /// </summary>
        private void ReplaceLocalDataImpl(IReadOnlyList<UaDataSimaticNode> uaDataNodes, UaDataNode dragDropTarget, UaDataSimaticNode parent, int startIndex, IGuiUpdater guiUpdater)
        {
            var childrenNodes = parent.Children.ToList();
            if (childrenNodes.Count == 0)
            {
                return;
            }
            var simaticNodes = childrenNodes.OfType<UaDataSimaticNode>().ToList();
            int localNodesCount = simaticNodes.Count;
            int draggedNodeIndex = simaticNodes.IndexOf(dragDropTarget as UaDataSimaticNode);
            if (draggedNodeIndex < 0)
            {
                return;
            }
            int index = draggedNodeIndex;
            foreach (var simaticNode in uaDataNodes)
            {
                if (index < localNodesCount)
                {
                    simaticNodes[index].SetPropertyValue(s_LocalData, simaticNode.GetPropertyValue(s_LocalData));
                }
                index++;
            }

            var name = "Server Interface";
            if (simaticNodes.Count > 0)
            {
                name = GetListName();
            }
            StoreChanges(simaticNodes, draggedNodeIndex, name);
            guiUpdater?.RebuildGrid();
        }

        /// <summary>
        /// Dispatches on the type of the target's parent, testing UaDataSimaticNode before
        /// UaDataServerNode. A parent of any other type, or none, leaves everything unchanged. The
        /// target itself must be non-null, since its Parent is read directly.
        /// </summary>
        private void ReplaceLocalDataImpl(IReadOnlyList<UaDataSimaticNode> uaDataNodes, UaDataNode dragDropTarget, int startIndex, IGuiUpdater guiUpdater)
        {
            if (uaDataNodes == null)
            {
                return;
            }
            var dataSimaticNode = dragDropTarget.Parent as UaDataSimaticNode;
            if (dataSimaticNode != null)
            {
                ReplaceLocalDataImpl(uaDataNodes, dragDropTarget, dataSimaticNode, startIndex, guiUpdater);
                return;
            }
            var dataServerNode = dragDropTarget.Parent as UaDataServerNode;
            if (dataServerNode != null)
            {
                ReplaceLocalDataImpl(uaDataNodes, dragDropTarget, dataServerNode, startIndex, guiUpdater);
            }
        }

        /// <summary>
        /// Nodes dropped onto an object go to the front, position 0. If the object sits directly
        /// under a root, they go into the list handler; otherwise they go under the object itself.
        /// The GUI inserts them at position 0 of the target's host in both cases.
        /// </summary>
        private void DragDropNodesWhenDropTargetIsAnObject(IReadOnlyList<UaDataSimaticNode> listDataNodes, UaDataNode dragDropTarget, IGuiUpdater guiUpdater)
        {
            var resultHandlerContainer = TryFindInterfaceListHandler(ServerInterfaceListTypes.Types.SimaticElementList);
            if (SimaticNodeHandler.IsDropTargetUnderneathARoot(dragDropTarget.Host))
            {
                SimaticNodeHandler.InsertNodesAtRoot(listDataNodes, resultHandlerContainer?.InterfaceListHandler, 0);
            }
            else
            {
                SimaticNodeHandler.InsertNodesAtRoot(listDataNodes, dragDropTarget, 0);
            }
            if (resultHandlerContainer?.InterfaceListHandler != null)
            {
                StoreListHandlerInCoreObject(resultHandlerContainer.InterfaceListHandler);
            }
            // Runs even when no list handler was found, so the grid can show rows that were not
            // stored.
            guiUpdater?.InsertContent(dragDropTarget.Host, listDataNodes, 0);
        }

        /// <summary>
        /// Inserts the nodes beside the target under its parent. The insertion call runs before the
        /// checks, so a null parent or negative index only skips storing and the grid update.
        /// </summary>
        private void DragDropNodesWhenDropTargetIsNotAnObject(IReadOnlyList<UaDataSimaticNode> listDataNodes, UaDataNode dragDropTarget, IGuiUpdater guiUpdater)
        {
            SimaticNodeHandler.InsertNodesAtDropTargetsParent(listDataNodes, dragDropTarget, out var parentNode, out var index);
            if (parentNode == null)
            {
                return;
            }
            if (index < 0)
            {
                return;
            }

            var resultHandlerContainer = TryFindInterfaceListHandler(ServerInterfaceListTypes.Types.SimaticElementList);
            if (resultHandlerContainer?.InterfaceListHandler != null)
            {
                StoreListHandlerInCoreObject(resultHandlerContainer.InterfaceListHandler);
            }
            // Grid rows go one past the reported index. For example, a reported index of 3 puts
            // the new rows at 4 in the parent's host.
            guiUpdater?.InsertContent(parentNode.Host, listDataNodes, index + 1);
        }

        private void DragDropNodesImpl(IReadOnlyList<UaDataSimaticNode> listDataNodes, ServerInterfaceListTypes.Types listType, UaDataNode dragDropTarget, IGuiUpdater guiUpdater)
        {
            if (listDataNodes == null)
            {
                return;
            }

            var resultHandlerContainer = TryFindInterfaceListHandler(listType);
            // Local data is removed from the dragged nodes before either insertion branch runs, so
            // both branches insert nodes already detached from their previous values.
            SimaticNodeHandler.RemoveLocalData(listDataNodes, resultHandlerContainer?.InterfaceListHandler, m_ServiceFactory, m_ConfigurationObjectId);
            if (SimaticNodeHandler.IsDropTargetAnObject(dragDropTarget))
            {
                DragDropNodesWhenDropTargetIsAnObject(listDataNodes, dragDropTarget, guiUpdater);
                return;
            }

            DragDropNodesWhenDropTargetIsNotAnObject(listDataNodes, dragDropTarget, guiUpdater);
        }

        /// <summary>
        /// Chooses the insert position from the target. A null target uses the root default; a
        /// SIMATIC node that is an object gets 0, and any other SIMATIC node gets startIndex. A
        /// SIMATIC editor node always gets 0. Other target types insert nothing, but the list is
        /// still stored and the grid still gets the content.
        /// </summary>
        private void DragDropNodesImpl(IReadOnlyList<UaDataSimaticNode> listDataNodes, ServerInterfaceListTypes.Types listType, int startIndex, IBrowsable dragDropTarget, IGuiUpdater guiUpdater)
        {
            if (listDataNodes == null)
            {
                return;
            }

            var name = "Server Interface";
            if (listDataNodes.Count > 0)
            {
                name = GetListName();
            }

            if (dragDropTarget == null)
            {
                var resultHandlerContainer = TryFindInterfaceListHandler(listType);
                SimaticNodeHandler.RemoveLocalDataAndInsertNodesAtRoot(listDataNodes, resultHandlerContainer?.InterfaceListHandler, m_ServiceFactory,
                  m_ConfigurationObjectId);
                StoreChanges(listDataNodes, startIndex, name);
                // The GUI gets both the dragged nodes and the null target in one list, together
                // with the caller's start index.
                guiUpdater?.InsertContent(new List<object> { listDataNodes, dragDropTarget }, startIndex);
                return;
            }

            if (SimaticNodeHandler.IsUaDataSimaticNode(dragDropTarget))
            {
                var dropTargetIsAnObject = SimaticNodeHandler.IsDropTargetAnObject(dragDropTarget);
                if (SimaticNodeHandler.IsDropTargetUnderneathARoot(dragDropTarget) && !dropTargetIsAnObject)
                {
                    var resultHandlerContainer = TryFindInterfaceListHandler(listType);
                    SimaticNodeHandler.RemoveLocalDataAndInsertNodesAtRoot(listDataNodes, resultHandlerContainer?.InterfaceListHandler, m_ServiceFactory,
                      m_ConfigurationObjectId, startIndex);
                }
                else
                {
                    var resultHandlerContainer = TryFindInterfaceListHandler(listType);
                    SimaticNodeHandler.RemoveLocalDataAndInsertNodesAtRoot(listDataNodes, resultHandlerContainer?.InterfaceListHandler, m_ServiceFactory,
                      m_ConfigurationObjectId, dropTargetIsAnObject ? 0 : startIndex);
                }
            }
            else if (SimaticNodeHandler.IsUaDataSimaticEditorNode(dragDropTarget))
            {
                var resultHandlerContainer = TryFindInterfaceListHandler(listType);
                SimaticNodeHandler.RemoveLocalDataAndInsertNodesAtRoot(listDataNodes, resultHandlerContainer?.InterfaceListHandler, m_ServiceFactory,
                  m_ConfigurationObjectId, 0);
            }
            StoreChanges(listDataNodes, startIndex, name);
            guiUpdater?.InsertContent(new List<object> { listDataNodes, dragDropTarget }, startIndex);
        }

        /// <summary>
        /// Saves the handler's interface extensions. If the list node service is not registered,
        /// the call is skipped without error.
        /// </summary>
        private void StoreExtensionDataInCoreObject(IInterfaceListHandler listHandler)
        {
            m_ServiceFactory.GetService<IServerInterfaceListNodeService>()?.TryStoreInterfaceExtensions(listHandler);
        }

        /// <summary>
        /// Prefers the existing or newly created empty SIMATIC list handler and stores it as is.
        /// Only when that lookup yields nothing does it try to build a SimaticElementList handler
        /// from the nodes, drop index and name. A handler is stored only if one comes back.
        /// </summary>
        private void StoreChanges(IReadOnlyList<UaDataSimaticNode> simaticNodes, int dropIndex, string nodeName)
        {
            var resultHandler = TryFindInterfaceListHandler(ServerInterfaceListTypes.Types.SimaticNodeList)?.InterfaceListHandler;
            if (resultHandler != null)
            {
                StoreListHandlerInCoreObject(resultHandler);
                return;
            }

            var resultContainer = TryCreateInterfaceListHandler(simaticNodes, ServerInterfaceListTypes.Types.SimaticElementList, dropIndex, nodeName);
            if (resultContainer?.InterfaceListHandler != null)
            {
                StoreListHandlerInCoreObject(resultContainer.InterfaceListHandler);
            }
        }

        private void StoreListHandlerInCoreObject(IInterfaceListHandler listHandler)
        {
            // Whatever list type the handler was tagged with, it is always stored as the
            // SimaticNodeList kind.
            m_ServiceFactory.GetService<IServerInterfaceListNodeService>()?.TryStoreInterfaceListHandler(listHandler, ServerInterfaceListTypes.Types.SimaticNodeList);
        }

        /// <summary>
        /// Looks up the configuration object's SIMATIC list, creating an empty one if none exists.
        /// Returns null only if the service is missing or both attempts fail. The wrapper records
        /// the requested type and the handler's core object id, with a null and an empty string for
        /// its other fields.
        /// </summary>
        private IServerNodeDragDropResult TryFindInterfaceListHandler(ServerInterfaceListTypes.Types listType)
        {
            var listNodeServiceService = m_ServiceFactory?.GetService<IServerInterfaceListNodeService>();
            var result = listNodeServiceService?.TryFindSimaticList(m_ConfigurationObjectId);
            result = result ?? listNodeServiceService?.TryCreateEmptySimaticList(m_ConfigurationObjectId);
            if (result == null)
            {
                return null;
            }
            return new ResultParamter(result, listType, null, result.CoreObjectId, string.Empty);
        }

        /// <summary>
        /// Only the SimaticNodeList type creates a handler; every other type returns null. The
        /// service is used without a null check, so it must be registered.
        /// </summary>
        private IServerNodeDragDropResult TryCreateInterfaceListHandler(ServerInterfaceListTypes.Types listType)
        {
            IInterfaceListHandler interfaceListHandler = null;
            IServerInterfaceListNodeService interfaceListNodeService = m_ServiceFactory.GetService<IServerInterfaceListNodeService>();
            if (listType == ServerInterfaceListTypes.Types.SimaticNodeList)
            {
                interfaceListNodeService.TryCreateNewSimaticList(out interfaceListHandler);
            }

            if (interfaceListHandler == null)
            {
                return null;
            }
            return new ResultParamter(interfaceListHandler, listType, null, interfaceListHandler.CoreObjectId, string.Empty);
        }

        /// <summary>
        /// SimaticNodeList creates a new list seeded with the nodes at startIndex under the given
        /// name. Interface creates or reuses a server interface list with the same inputs, and
        /// every other type returns null. The service is dereferenced directly, so it must be
        /// registered.
        /// </summary>
        private IServerNodeDragDropResult TryCreateInterfaceListHandler(IReadOnlyList<UaDataSimaticNode> nodes, ServerInterfaceListTypes.Types listType, int startIndex, string nodeName)
        {
            IInterfaceListHandler interfaceListHandler = null;
            IServerInterfaceListNodeService interfaceListNodeService = m_ServiceFactory.GetService<IServerInterfaceListNodeService>();
            if (listType == ServerInterfaceListTypes.Types.SimaticNodeList)
            {
                interfaceListNodeService.TryCreateNewSimaticListAndAddNodes(nodes, startIndex, nodeName, out interfaceListHandler);
            }

            if (listType == ServerInterfaceListTypes.Types.Interface)
            {
                interfaceListNodeService.TryCreateOrFindServerInterfaceList(nodes, startIndex, nodeName, out interfaceListHandler);
            }

            if (interfaceListHandler == null)
            {
                return null;
            }
            return new ResultParamter(interfaceListHandler, listType, null, interfaceListHandler.CoreObjectId, string.Empty);
        }

        /// <summary>
        /// Reads the display name of the configuration object through the navigation service. Any
        /// missing link in the chain gives an empty string rather than an exception.
        /// </summary>
        private string GetListName()
        {
            var coreObject = m_OpcUaService?.ServiceFactory?.GetService<IObjectFrameNavigationService>()?.LookupCoreObject(m_ConfigurationObjectId);
            return coreObject == null ? string.Empty : coreObject.GetName();
        }
    }
}
