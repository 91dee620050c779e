/*
 * Handles nodes dropped onto a client interface grid, accepting either a UaDataNode collection or
 * a ListDataNode collection and running each through a matching set of overloads. The entry method
 * sorts the dropped nodes into objects and variables and rejects a selection with several objects,
 * or with an object plus variables, by showing a feedback message. A drop of only variables goes
 * straight to the list node service at the drop index. A single object first triggers a conflict
 * dialog: Option1 inserts into the existing list, and Option2 creates a new read, write or method
 * list that matches the selected tree node, inside an undoable transaction. The list node service,
 * the tree node service and the client configuration object are members of the base class, not of
 * this class.
 */
namespace Siemens.Welrator.OpcUa.BusinessLogic.Services.NodeServices
{
    #region Using Directives

    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using JetBrains.Annotations;
    using Siemens.Automation.CommonServices;
    using Siemens.Automation.ObjectFrame;
    using Siemens.Welrator.OpcUa.BusinessLogic.Base;
    using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
    using Siemens.Welrator.OpcUa.BusinessLogic.Feedback;
    using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;

    #endregion

    /// <summary>
    /// Declares no fields of its own; every service it calls is a member of
    /// CommonDragDropForClientInterface.
    /// </summary>
    [UsedImplicitly]
    internal class ClientInterfaceGridDragDropEngine : CommonDragDropForClientInterface
    {
        #region Construction and Destruction

        /// <summary>
        /// Only forwards the configuration object id and the OPC UA service to the base class,
        /// which holds the services and configuration object this engine uses.
        /// </summary>
        [UsedImplicitly]
        public ClientInterfaceGridDragDropEngine([NotNull] string clientConfigurationObjectId, [NotNull] IOpcUaService opcUaService)
            : base(clientConfigurationObjectId, opcUaService)
        {
        }

        #endregion

        #region Implementation of IDragDropEngine

        /// <summary>
        /// Dispatches on the runtime type of nodes, testing for a UaDataNode collection first and a
        /// ListDataNode collection second; anything else, including null, is ignored without
        /// feedback. startIndex is passed unchanged down to the list node service as the insert
        /// position.
        /// </summary>
        public void DragDropNodes(object nodes, int startIndex, object selectedTreeNode, IGuiUpdater guiUpdater)
        {
            var isUaDataNodes = nodes is IReadOnlyCollection<UaDataNode>;
            var isAtListDataNodes = nodes is IReadOnlyCollection<ListDataNode>;
            if (isUaDataNodes)
            {
                DragDrop((IReadOnlyCollection<UaDataNode>)nodes, startIndex, selectedTreeNode, guiUpdater);
            }
            else if (isAtListDataNodes)
            {
                DragDrop((IReadOnlyCollection<ListDataNode>)nodes, startIndex, selectedTreeNode, guiUpdater);
            }
        }
        #endregion

        #region Methods

        private void DragDrop(IEnumerable<UaDataNode> nodes, int startIndex, object selectedTreeNode, IGuiUpdater guiUpdater)
        {
            // An array is enumerated directly, and any other sequence is copied to an array once
            // before the split.
            var variableList = new List<UaDataNode>();
            var objectList = new List<UaDataNode>();

            // verifies whether objects node (node.IsObject) and variable nodes are used together
            foreach (var node in nodes as UaDataNode[] ?? nodes.ToArray())
            {
                // Only IsObject decides the split here, so unlike in the ListDataNode overload a
                // folder node ends up in the variable list.
                if (node.IsObject)
                {
                    objectList.Add(node);
                }
                else
                {
                    variableList.Add(node);
                }
            }

            // Fails for two or more objects, or for one object together with variables. For
            // example, 1 object and 2 variables is rejected, while 0 objects and 3 variables
            // passes.
            if (!CheckOnIfCombinationOfSelectedNodesAreValid(objectList, variableList))
            {
                var feedbackParameters = new FeedbackParameters(
                    FeedbackMessageCodes.InvalidCombinationOfSelectedNodes,
                    FeedbackType.Ordinary,
                    string.Empty);
                guiUpdater?.ShowFeedback(feedbackParameters);
                return;
            }

            // This point is reached only with zero variables, so objectList holds one object or
            // nothing; an empty drop is passed on and stopped by the Count check in
            // DropObjectNodes.
            if (variableList.Count == 0)
            {
                DropObjectNodes(objectList, startIndex, selectedTreeNode, guiUpdater);
                return;
            }

            // With zero objects and at least one variable, the variables are inserted directly and
            // no conflict dialog is shown.
            DropVariableNodes(variableList, startIndex, guiUpdater);
        }

        private void DragDrop(IEnumerable<ListDataNode> nodes, int startIndex, object selectedTreeNode, IGuiUpdater guiUpdater)
        {
            var variableList = new List<ListDataNode>();
            var objectList = new List<ListDataNode>();

            // verifies whether objects node (node.IsObject) and variable nodes are used together
            foreach (var node in nodes)
            {
                // In this overload folders count as objects, so a folder dragged together with
                // variables fails the combination check.
                if (node.IsObject || node.IsFolder)
                {
                    objectList.Add(node);
                }
                else
                {
                    variableList.Add(node);
                }
            }

            if (!CheckOnIfCombinationOfSelectedNodesAreValid(objectList, variableList))
            {
                var feedbackParameters = new FeedbackParameters(
                    FeedbackMessageCodes.InvalidCombinationOfSelectedNodes,
                    FeedbackType.Ordinary,
                    string.Empty);
                guiUpdater?.ShowFeedback(feedbackParameters);
                return;
            }

            // The base-class name check runs after the combination check, so a selection that
            // breaks both rules reports only the combination error.
            if (!CheckIfSelectedNodeNamesAreValid(objectList, variableList))
            {
                var feedbackParameters = new FeedbackParameters(FeedbackMessageCodes.InvalidNodeNameForDragDrop, FeedbackType.Ordinary, string.Empty);
                guiUpdater?.ShowFeedback(feedbackParameters);
                return;
            }

            // The same routing as the UaDataNode overload, now for objects or folders.
            if (variableList.Count == 0)
            {
                DropObjectNodes(objectList, startIndex, selectedTreeNode, guiUpdater);
                return;
            }

            DropVariableNodes(variableList, startIndex, guiUpdater);
        }

        /// <summary>
        /// The order matters here. The empty check guards the nodes[0] read in
        /// ConflictDuringInsertingFeedback. The conflict dialog comes before the tree-node check,
        /// so a user who confirms with no tree node selected sees the no-selection message
        /// afterwards.
        /// </summary>
        private void DropObjectNodes(IReadOnlyList<ListDataNode> nodes, int startIndex, object selectedTreeNode, IGuiUpdater guiUpdater)
        {
            if (nodes == null)
            {
                return;
            }

            if (nodes.Count == 0)
            {
                return;
            }

            IFeedbackResult? conflictFeedbackResult;
            if (ConflictDuringInsertingFeedback(guiUpdater, nodes, out conflictFeedbackResult))
            {
                return;
            }

            if (selectedTreeNode == null)
            {
                NoTreeNodeSelectedFeedback(guiUpdater);
                return;
            }

            // "Overwrite" => always Option1 from ConflictDuringInserting
            if (conflictFeedbackResult?.Option == FeedbackResult.Options.Option1)
            {
                // If the dialog result is null or carries an option other than Option1 or Option2,
                // neither branch runs and the drop has no effect.
                DropObjectsIntoAnExistingList(nodes, startIndex, guiUpdater);
            }

            // "Add" => always Option2 from ConflictDuringInserting
            if (conflictFeedbackResult?.Option == FeedbackResult.Options.Option2)
            {
                CreateNewListAndDropObjects(nodes, selectedTreeNode, guiUpdater);
            }
        }

        /// <summary>
        /// Follows the same flow as the ListDataNode overload. When guiUpdater is null the conflict
        /// helper returns false with a null result, the later feedback call is a no-op, and no
        /// insertion branch is taken.
        /// </summary>
        private void DropObjectNodes(IReadOnlyList<UaDataNode> nodes, int startIndex, object selectedTreeNode, IGuiUpdater guiUpdater)
        {
            if (nodes == null)
            {
                return;
            }

            if (nodes.Count == 0)
            {
                return;
            }

            IFeedbackResult? conflictFeedbackResult;
            if (ConflictDuringInsertingFeedback(guiUpdater, nodes, out conflictFeedbackResult))
            {
                return;
            }

            if (selectedTreeNode == null)
            {
                NoTreeNodeSelectedFeedback(guiUpdater);
                return;
            }

            // "Overwrite" => always Option1 from ConflictDuringInserting
            if (conflictFeedbackResult?.Option == FeedbackResult.Options.Option1)
            {
                DropObjectsIntoAnExistingList(nodes, startIndex, guiUpdater);
            }

            // "Add" => always Option2 from ConflictDuringInserting
            if (conflictFeedbackResult?.Option == FeedbackResult.Options.Option2)
            {
                CreateNewListAndDropObjects(nodes, selectedTreeNode, guiUpdater);
            }
        }

        /// <summary>
        /// Inserts at startIndex with the fourth Insert argument set to false, which is the only
        /// difference from DropObjectsIntoAnExistingList. nodeNotFound starts false, so the panel
        /// is refreshed unless Insert reports a missing node.
        /// </summary>
        private void DropVariableNodes(IReadOnlyList<ListDataNode> nodes, int startIndex, IGuiUpdater guiUpdater)
        {
            var nodeNotFound = false;
            m_ListNodeService?.Insert(nodes, startIndex, guiUpdater, false, out _, out nodeNotFound);
            if (!nodeNotFound)
            {
                guiUpdater?.UpdateReaderWriterPanel(nodes, startIndex);
            }
        }

        /// <summary>
        /// The panel receives the ListDataNode entries that Insert reports in foundNodes, not the
        /// dragged UaDataNode objects.
        /// </summary>
        private void DropVariableNodes(IReadOnlyList<UaDataNode> nodes, int startIndex, IGuiUpdater guiUpdater)
        {
            var nodeNotFound = false;
            IReadOnlyList<ListDataNode>? foundNodes = null;

            m_ListNodeService?.Insert(nodes, startIndex, guiUpdater, false, out foundNodes, out nodeNotFound);
            if (!nodeNotFound)
            {
                guiUpdater?.UpdateReaderWriterPanel(foundNodes, startIndex);
            }
        }

        /// <summary>
        /// Returns true in exactly two cases: no objects with any number of variables (including
        /// none), or one object with no variables.
        /// </summary>
        private bool CheckOnIfCombinationOfSelectedNodesAreValid(IReadOnlyCollection<UaDataNode> objectList, IReadOnlyCollection<UaDataNode> variableList)
        {
            if (objectList.Count > 1)
            {
                return false;
            }

            // just one object selected but variables as well!
            if (objectList.Count == 1 && variableList.Count != 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Applies the same rule as the UaDataNode overload, but here objectList also holds
        /// folders.
        /// </summary>
        private bool CheckOnIfCombinationOfSelectedNodesAreValid(IReadOnlyCollection<ListDataNode> objectList, IReadOnlyCollection<ListDataNode> variableList)
        {
            if (objectList.Count > 1)
            {
                return false;
            }

            if (objectList.Count == 1 && variableList.Count != 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Chooses the list type by testing selectedNode against IReadList, IWriteList and
        /// IMethodList in that order, so the first matching interface wins. Each base-class
        /// CreateNew*List call returns the list handler and also passes back an interface handler
        /// through its out parameter. A null handler, or a selectedNode of none of these types,
        /// yields null.
        /// </summary>
        private INodeDragDropResult? CreateClientInterfaceList(IReadOnlyList<ListDataNode> nodes, object selectedNode)
        {
            if (selectedNode is IReadList)
            {
                var readListHandler = CreateNewReadList(nodes, out var readListInterfaceHandler);
                if (readListHandler == null)
                {
                    return null;
                }

                // The result bundles the interface handler, the list type, the handler itself and
                // its core and configuration object ids, which the tree and panel updates then
                // read.
                return new ResultParamter(readListInterfaceHandler, ClientInterfaceListTypes.Types.Read, readListHandler, readListHandler.CoreObjectId, readListHandler.CorrespondingConfigurationObjectId);
            }

            if (selectedNode is IWriteList)
            {
                var writeListHandler = CreateNewWriteList(nodes, out var writeListInterfaceHandler);
                if (writeListHandler == null)
                {
                    return null;
                }

                return new ResultParamter(writeListInterfaceHandler, ClientInterfaceListTypes.Types.Write, writeListHandler, writeListHandler.CoreObjectId, writeListHandler.CorrespondingConfigurationObjectId);
            }

            if (selectedNode is IMethodList)
            {
                var methodListHandler = CreateNewMethodList(nodes, out var methodListInterfaceHandler);
                if (methodListHandler == null)
                {
                    return null;
                }

                return new ResultParamter(methodListInterfaceHandler, ClientInterfaceListTypes.Types.Method, methodListHandler, methodListHandler.CoreObjectId, methodListHandler.CorrespondingConfigurationObjectId);
            }

            return null;
        }

        /// <summary>
        /// Makes the same type selection as the ListDataNode overload, but builds the new list from
        /// UaDataNode entries.
        /// </summary>
        private INodeDragDropResult? CreateClientInterfaceList(IReadOnlyList<UaDataNode> nodes, object selectedNode)
        {
            if (selectedNode is IReadList)
            {
                var readListHandler = CreateNewReadList(nodes, out var readListInterfaceHandler);
                if (readListHandler == null)
                {
                    return null;
                }

                return new ResultParamter(readListInterfaceHandler, ClientInterfaceListTypes.Types.Read, readListHandler, readListHandler.CoreObjectId, readListHandler.CorrespondingConfigurationObjectId);
            }

            if (selectedNode is IWriteList)
            {
                var writeListHandler = CreateNewWriteList(nodes, out var writeListInterfaceHandler);
                if (writeListHandler == null)
                {
                    return null;
                }

                return new ResultParamter(writeListInterfaceHandler, ClientInterfaceListTypes.Types.Write, writeListHandler, writeListHandler.CoreObjectId, writeListHandler.CorrespondingConfigurationObjectId);
            }

            if (selectedNode is IMethodList)
            {
                var methodListHandler = CreateNewMethodList(nodes, out var methodListInterfaceHandler);
                if (methodListHandler == null)
                {
                    return null;
                }

                return new ResultParamter(methodListInterfaceHandler, ClientInterfaceListTypes.Types.Method, methodListHandler, methodListHandler.CoreObjectId, methodListHandler.CorrespondingConfigurationObjectId);
            }

            return null;
        }

        /// <summary>
        /// Wraps creation, tree insertion and panel update in one local function and runs it in the
        /// configuration object's transaction, with undo allowed and the updater's undo description
        /// as its text. The closure captures result, so it stays null if ClientConfigurationObject
        /// is null or no list was created.
        /// </summary>
        private INodeDragDropResult? CreateNewListAndDropObjects(IReadOnlyList<ListDataNode> nodes, object selectedNode, IGuiUpdater guiUpdater)
        {
            INodeDragDropResult? result = null;

            void Action()
            {
                result = CreateClientInterfaceList(nodes, selectedNode);
                // When no list was created, nothing is added to the tree and the panels are not
                // touched.
                if (result == null)
                {
                    return;
                }

                // The tree node is added before the panels are updated, and both steps stay inside
                // the same transaction.
                m_TreeNodeService?.AddTreeNode(result.DataNode, result.ClientInterfaceType);

                guiUpdater?.UpdatePanels(result.ClientInterfaceListHandler, result.DataNode);
            }

            ClientConfigurationObject?.InTransaction(Action, TargetUndoBehavior.Allowed, undoText: guiUpdater.UndoDescription);

            return result;
        }

        /// <summary>
        /// Works the same way as the ListDataNode overload, for UaDataNode drops.
        /// </summary>
        private INodeDragDropResult? CreateNewListAndDropObjects(IReadOnlyList<UaDataNode> nodes, object selectedNode, IGuiUpdater guiUpdater)
        {
            INodeDragDropResult? result = null;

            void Action()
            {
                result = CreateClientInterfaceList(nodes, selectedNode);
                if (result == null)
                {
                    return;
                }

                m_TreeNodeService?.AddTreeNode(result.DataNode, result.ClientInterfaceType);

                guiUpdater?.UpdatePanels(result.ClientInterfaceListHandler, result.DataNode);
            }

            ClientConfigurationObject?.InTransaction(Action, TargetUndoBehavior.Allowed, undoText: guiUpdater.UndoDescription);

            return result;
        }

        /// <summary>
        /// Handles an object drop confirmed for the existing list. It matches DropVariableNodes
        /// except that the fourth Insert argument is true, and the panel gets the ListDataNode
        /// entries from foundNodes.
        /// </summary>
        private void DropObjectsIntoAnExistingList(IReadOnlyList<UaDataNode> nodes, int startIndex, IGuiUpdater guiUpdater)
        {
            var nodeNotFound = false;
            IReadOnlyList<ListDataNode>? foundNodes = null;

            m_ListNodeService?.Insert(nodes, startIndex, guiUpdater, true, out foundNodes, out nodeNotFound);
            if (!nodeNotFound)
            {
                guiUpdater?.UpdateReaderWriterPanel(foundNodes, startIndex);
            }
        }

        /// <summary>
        /// The ListDataNode counterpart. It also refreshes the panel with foundNodes rather than
        /// the dropped nodes.
        /// </summary>
        private void DropObjectsIntoAnExistingList(IReadOnlyList<ListDataNode> nodes, int startIndex, IGuiUpdater guiUpdater)
        {
            var nodeNotFound = false;
            IReadOnlyList<ListDataNode>? foundNodes = null;

            m_ListNodeService?.Insert(nodes, startIndex, guiUpdater, true, out foundNodes, out nodeNotFound);
            if (!nodeNotFound)
            {
                guiUpdater?.UpdateReaderWriterPanel(foundNodes, startIndex);
            }
        }

        /// <summary>
        /// Shows the conflict dialog for the first node and returns true when the caller should
        /// abort. nodes must not be empty, because nodes[0] is read without a check;
        /// DropObjectNodes makes sure of this beforehand.
        /// </summary>
        private static bool ConflictDuringInsertingFeedback(IGuiUpdater guiUpdater, IReadOnlyList<UaDataNode> nodes, out IFeedbackResult? feedbackResult)
        {
            feedbackResult = new FeedbackResult(FeedbackResult.Options.None, null);
            // The dialog shows the first node's name, unless that node is an object or a folder,
            // which show the fixed words Object or Folder. IsObject is tested first, so a node
            // that is both shows Object.
            var variableListObjecNameToDisplay = nodes[0].NodeName;
            if (nodes[0].IsObject)
            {
                variableListObjecNameToDisplay = "Object";
            }
            else if (nodes[0].IsFolder)
            {
                variableListObjecNameToDisplay = "Folder";
            }

            var feedbackParameters = new FeedbackParameters(FeedbackMessageCodes.ConflictsDuringInserting, FeedbackType.Complex, variableListObjecNameToDisplay);
            // With a null guiUpdater the result becomes null, which replaces the None default set
            // above.
            feedbackResult = guiUpdater?.ShowFeedback(feedbackParameters);

            // Errorhandling to close the feedback
            if (feedbackResult == null)
            {
                // A null result does not abort, but the caller then matches neither Option1 nor
                // Option2, so nothing is inserted.
                return false;
            }

            // Only CancelOrNo aborts; any other confirmation lets the caller act on the option
            // that was chosen.
            return feedbackResult.Result.ConfirmationResult == ConfirmationResults.CancelOrNo;
        }

        /// <summary>
        /// Behaves like the UaDataNode overload, for ListDataNode selections.
        /// </summary>
        private static bool ConflictDuringInsertingFeedback(IGuiUpdater guiUpdater, IReadOnlyList<ListDataNode> nodes, out IFeedbackResult? feedbackResult)
        {
            feedbackResult = new FeedbackResult(FeedbackResult.Options.None, null);
            var variableListObjecNameToDisplay = nodes[0].NodeName;
            if (nodes[0].IsObject)
            {
                variableListObjecNameToDisplay = "Object";
            }
            else if (nodes[0].IsFolder)
            {
                variableListObjecNameToDisplay = "Folder";
            }

            var feedbackParameters = new FeedbackParameters(FeedbackMessageCodes.ConflictsDuringInserting, FeedbackType.Complex, variableListObjecNameToDisplay);
            feedbackResult = guiUpdater.ShowFeedback(feedbackParameters);

            // Errorhandling to close the feedback
            if (feedbackResult == null)
            {
                return false;
            }

            return feedbackResult.Result.ConfirmationResult == ConfirmationResults.CancelOrNo;
        }

        /// <summary>
        /// Shows an ordinary message with an empty parameter, and does nothing when guiUpdater is
        /// null.
        /// </summary>
        private static void NoTreeNodeSelectedFeedback(IGuiUpdater guiUpdater)
        {
            var feedbackParameters = new FeedbackParameters(FeedbackMessageCodes.NoTreeNodeSelected, FeedbackType.Ordinary, string.Empty);
            guiUpdater?.ShowFeedback(feedbackParameters);
        }

        #endregion
    }
}
