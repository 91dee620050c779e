using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using Siemens.Automation.Basics;
using Siemens.Automation.CommonServices;
using Siemens.Welrator.OpcUa.BusinessLogic.Base;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
using Siemens.Welrator.OpcUa.BusinessLogic.Feedback;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.BusinessLogic.Parser;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Services.NodeServices
{
    internal class ClientInterfaceTreeDragDropEngine : CommonDragDropForClientInterface
    {
        /// <param name="clientConfigurationObjectId">ObjectId of the client configuration document. Is needed for performing undo operations.</param>
        /// <param name="opcUaService">Reference to the opcua service</param>
        public ClientInterfaceTreeDragDropEngine(
            [NotNull] string clientConfigurationObjectId, 
            [NotNull] IOpcUaService opcUaService)
            : base(clientConfigurationObjectId, opcUaService) { }

        /// <summary>
        /// Object and Folder <paramref name="nodes"/> can be dragged and dropped in to the tree
        /// First new an object must be created with a correct unified interface name
        /// </summary>
        /// <param name="nodes">List of objects or folder that should be dropped in to the tree</param>
        /// <param name="targetNode">Target node in that the objects/folder should be dropped</param>
        /// <param name="showFeedback">Callback function to show feedback in that ui</param>
        /// <param name="updatePanels">Callback function that updates the corresponding client interface panels</param>
        /// <param name="undoDescription">Callback function for an undo description</param>
        /// <param name="writeContent">Callback function that writes the content (e.g. sources, aliase, opc-da) of the client interface</param>
        public void DragDrop(
            object nodes, 
            IDataNode targetNode,
            Func<IFeedbackParameters, IFeedbackResult> showFeedback, 
            Action<IInterfaceListHandler, IDataNode> updatePanels, 
            Func<ICommand, MultiLanguageString> undoDescription,
            Action<IInterfaceListHandler> writeContent)
        {
            // A null payload passes this cast and is ignored below, as is an empty list.
            var selectedNodes = (IReadOnlyList<ListDataNode>)nodes;
            if (selectedNodes == null)
            {
                return;
            }

            if (selectedNodes.Count == 0)
            {
                return;
            }

            var variableList = new List<ListDataNode>();
            var objectList = new List<ListDataNode>();

            // Objects and folders go to one list and every other node counts as a variable, so
            // each selected node lands in exactly one list.
            foreach (var node in selectedNodes)
            {
                if (node.IsObject || node.IsFolder)
                {
                    objectList.Add(node);
                }
                else
                {
                    variableList.Add(node);
                }
            }

            FeedbackParameters param;
            // The structure is checked before the names, so a bad selection reports its structure
            // message rather than the name message.
            if (!CheckIfNodesAreValidForTreeDrop(objectList, variableList, out param))
            {
                if (param != null && showFeedback != null)
                {
                    showFeedback(param);
                }

                return;
            }

            // Reached only when exactly one object or folder and no variables are selected.
            if (!CheckIfSelectedNodeNamesAreValid(objectList, variableList))
            {
                var myParam = new FeedbackParameters(FeedbackMessageCodes.InvalidNodeNameForTreeDragDrop, FeedbackType.Ordinary, string.Empty);
                if (showFeedback != null)
                {
                    showFeedback(myParam);
                }

                return;
            }
            
            // The current interface selection is kept so it can be restored if no list is created.
            var selectedClientInterface = m_NodeSelectionProviderService.GetSelectedInterfaceData() as IDataNode;

            // The target folder is selected before the list is created. The earlier selection
            // comes back only when the result is null.
            m_NodeSelectionProviderService.SetSelection(targetNode);
            if (CreateNewListAndDropObjectsToTree(selectedNodes, targetNode, updatePanels, undoDescription) == null)
            {
                m_NodeSelectionProviderService.SetSelection(selectedClientInterface);
            }
        }

        private bool CheckIfNodesAreValidForTreeDrop(List<ListDataNode> objectList, List<ListDataNode> variableList, out FeedbackParameters parameters)
        {
            // Several objects or folders are rejected first, so a selection with two objects and a
            // variable reports the combination message. Later steps read nodes[0] only and rely on
            // this limit.
            if (objectList.Count > 1)
            {
                parameters = new FeedbackParameters(FeedbackMessageCodes.InvalidCombinationOfSelectedNodes, FeedbackType.Ordinary, string.Empty);
                return false;
            }

            if (variableList.Count > 0)
            {
                parameters = new FeedbackParameters(FeedbackMessageCodes.OnlyObjectsAndFoldersSupported, FeedbackType.Ordinary, string.Empty);
                return false;
            }

            parameters = null;
            return true;
        }

        /// <summary>
        /// First new an object must be created with a correct unified interface name 
        /// </summary>
        /// <param name="nodes">List of objects or folder that should be dropped in to the tree</param>
        /// <param name="targetNode">Target node in that the objects/folder should be dropped</param>
        /// <param name="updatePanels">Callback function that updates the corresponding client interface panels</param>
        /// <param name="undoDescription">Callback function for an undo description</param>
        private INodeDragDropResult CreateNewListAndDropObjectsToTree(
            IReadOnlyList<ListDataNode> nodes,
            IDataNode targetNode,
            Action<IInterfaceListHandler, IDataNode> updatePanels,
            Func<ICommand, MultiLanguageString> undoDescription)
        {
            INodeDragDropResult result = null;

            // The result is captured by the closure. It stays null when creation fails or when the
            // transaction never runs the action.
            var action = new Action(() =>
            {
                result = CreateClientInterfaceListInTree(nodes, targetNode);
                if (result == null)
                {
                    return;
                }

                m_TreeNodeService?.AddTreeNode(result.DataNode, result.ClientInterfaceType);
                updatePanels?.Invoke(result.ClientInterfaceListHandler, result.DataNode);
            });

            // Creation, the tree node and the panel update form one named undo group, so a single
            // undo reverts them together. With no configuration object the action does not run and
            // the result is null.
            ClientConfigurationObject?.InTransaction(action, TargetUndoBehavior.CommitAsNamedGroup, null, null, undoDescription, null);

            return result;
        }

        /// <summary>
        /// First new an object must be created with a correct unified interface name
        /// </summary>
        private INodeDragDropResult CreateClientInterfaceListInTree(IReadOnlyList<ListDataNode> nodes, IDataNode targetNode)
        {
            // Only the children of the single dropped object or folder are unified here.
            GetUnifiedDataNodes(nodes[0].Children.ToList());

            if (targetNode is IReadListFolder)
            {
                IInterfaceListHandler listHandler;
                var readList = CreateNewReadList(nodes, out listHandler);
                if (readList == null)
                {
                    return null;
                }

                return new ResultParamter(listHandler, ClientInterfaceListTypes.Types.Read, readList, readList.CoreObjectId, readList.CorrespondingConfigurationObjectId);
            }

            if (targetNode is IWriteListFolder)
            {
                IInterfaceListHandler listHandler;
                var writeList = CreateNewWriteList(nodes, out listHandler);
                if (writeList == null)
                {
                    return null;
                }

                return new ResultParamter(listHandler, ClientInterfaceListTypes.Types.Write, writeList, writeList.CoreObjectId, writeList.CorrespondingConfigurationObjectId);
            }

            if (targetNode is IMethodListFolder)
            {
                IInterfaceListHandler listHandler;
                var callList = CreateNewMethodList(nodes, out listHandler);
                if (callList == null)
                {
                    return null;
                }

                return new ResultParamter(listHandler, ClientInterfaceListTypes.Types.Method, callList, callList.CoreObjectId, callList.CorrespondingConfigurationObjectId);
            }

            // Any other target folder creates nothing, so the caller restores the previous
            // selection.
            return null;
        }

        private List<ListDataNode> GetUnifiedDataNodes(IReadOnlyCollection<ListDataNode> listDataNodes)
        {
            var validator = new NodeValidator(ClientInterfaceListTypes.Types.None, null);
            var uniqueNodes = NodeValidator.CalcUniqueNodeList(listDataNodes);
            // An array result is reused as it stands; any other sequence is copied once so the
            // unify step and the returned list see the same nodes.
            var toBeAddedDataNodes = uniqueNodes as ListDataNode[] ?? uniqueNodes.ToArray();
            validator.UnifiyDisplayNames(toBeAddedDataNodes);

            return toBeAddedDataNodes.ToList();
        }
    }
}
