/*
 * Answers clipboard and view-type questions for copy and paste commands in the OPC UA client
 * interface editor. The paste and copy checks let a command pass when it carries no objects or
 * several, and judge only the case of exactly one selected object. List paste defers to a
 * list-node clipboard, while tree paste and copy inspect the data node behind the selected tree
 * node. The view-type checks read the kind reported by the wrapped view.
 */
namespace Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.View
{
    using System.Collections;
    using Siemens.Automation.Basics.Browsing;
    using Siemens.Automation.CommonServices;
    using Siemens.Automation.FrameApplication;
    using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
    using Siemens.Welrator.OpcUa.UserInterface.Clipboard;
    using Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.DataModel.OpcCommonGrid;
    using Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.DataModel.TreeView;
    using Siemens.Welrator.OpcUa.UserInterface.Views;
    using Siemens.Welrator.OpcUa.BusinessLogic;

    /// <summary>
    /// Provides necessary node specific informations from view. 
    /// </summary>
    internal class ViewNodeTypeValidator : IViewNodeTypeValidator
    {
        #region fields

        /// <summary>
        /// View passed to the clipboard helpers and queried for its view type; every check depends
        /// on it.
        /// </summary>
        private readonly IView m_View;

        #endregion 

        #region ctor

        public ViewNodeTypeValidator(IView view)
        {
            this.m_View = view;
        }

        #endregion 

        #region interface methods

        bool IViewNodeTypeValidator.IsValidListNodeForPasteOperation(ICommand command)
        {
            // With no objects, and below with more than one, the check returns true; only a single
            // selected object is examined.
            if (command.CommandObjects == null || command.CommandObjects.Count <= 0)
            {
                return true;
            }

            if (command.CommandObjects.Count != 1)
            {
                return true;
            }

            bool validNodeType;
            // The disposable clipboard helper lives only for this one query and reports whether
            // the clipboard holds content of the common grid row type.
            using (ListNodeClipboard listNodeClipboard = new ListNodeClipboard(this.m_View))
            {
                validNodeType = listNodeClipboard.CanPaste(command, typeof(OpcUaCommonGridRow).FullName);
            }

            return validNodeType;
        }

        bool IViewNodeTypeValidator.IsValidTreeNodeForPasteOperation(ICommand command)
        {
            if (command.CommandObjects == null || command.CommandObjects.Count <= 0)
            {
                return true;
            }

            if (command.CommandObjects.Count != 1)
            {
                return true;
            }

            // cast to a tree node
            IDataNode node = (command.CommandObjects[0] as OpcTreeNode)?.DataNode;
            // The single object must be an OpcTreeNode whose DataNode is set; any other object
            // rejects the paste.
            if (node == null)
            {
                return false;
            }

            // validate clipboard content
            bool hasValidClipboardContent;
            // Evaluated before the node-type tests, so the clipboard is queried even when the
            // selected node type would reject the paste.
            using (TreeNodeClipboard treeNodeClipboard = new TreeNodeClipboard(this.m_View))
            {
                hasValidClipboardContent = treeNodeClipboard.CanPaste<IBrowsable>(command, typeof(OpcTreeNode).FullName);
            }

            // selected node
            bool selectedNodeIsWriteListFolder = node is IWriteListFolder;
            bool selectedNodeIsReadListFolder = node is IReadListFolder;
            bool selectedNodeIsMethodListFolder = node is IMethodListFolder;
            bool selectedNodeIsWriteList = node is IWriteList;
            bool selectedNodeIsReadList = node is IReadList;
            bool selectedNodeIsMethodList = node is IMethodList;

            // Both conditions must hold. A read list folder with valid clipboard content gives
            // true; the same folder with no valid content, or a node of none of these six types,
            // gives false.
            return (selectedNodeIsReadListFolder || selectedNodeIsWriteListFolder || selectedNodeIsMethodListFolder || selectedNodeIsReadList || selectedNodeIsWriteList || selectedNodeIsMethodList) && hasValidClipboardContent;
        }

        bool IViewNodeTypeValidator.ValidSelectedNodeForCopyOperation(ICommand command)
        {
            if (command.CommandObjects == null || command.CommandObjects.Count <= 0)
            {
                return true;
            }

            if (command.CommandObjects.Count != 1)
            {
                return true;
            }

            // cast to a tree node
            IDataNode node = (command.CommandObjects[0] as OpcTreeNode)?.DataNode;
            if (node == null)
            {
                return false;
            }

            bool isWriteList = node is IWriteList;
            bool isReadList = node is IReadList;
            bool isMethodList = node is IMethodList;

            // Unlike paste, folders are not accepted here: only a read, write or method list
            // itself qualifies.
            return isWriteList || isReadList || isMethodList;
        }

        /// <summary>
        /// Unlike the paste and copy checks, a null or empty list is rejected here.
        /// </summary>
        bool IViewNodeTypeValidator.IsValidTreeNode(IList commandObjects)
        {
            if (commandObjects == null)
            {
                return false;
            }

            if (commandObjects.Count != 1)
            {
                return false;
            }

            // Besides being an OpcTreeNode, the data node must be an AbstractTreeViewNode before
            // the list-type checks apply.
            var abstractTreeViewNode = (commandObjects[0] as OpcTreeNode)?.DataNode as AbstractTreeViewNode;
            if (abstractTreeViewNode == null)
            {
                return false;
            }

            bool isReadList = abstractTreeViewNode is IReadList;
            bool isWriteList = abstractTreeViewNode is IWriteList;
            bool isMethodList = abstractTreeViewNode is IMethodList;

            return isReadList || isWriteList || isMethodList;
        }

        bool IViewNodeTypeValidator.IsTreeView()
        {
            // A view that does not implement IViewType gives null, which never equals a ViewType,
            // so the result is false.
            return ((m_View as IViewType)?.GetViewType == ViewType.Tree);
        }

        bool IViewNodeTypeValidator.IsCenterView()
        {
            return ((m_View as IViewType)?.GetViewType == ViewType.ReaderWriter);
        }

        bool IViewNodeTypeValidator.IsInterfaceView()
        {
            return ((m_View as IViewType)?.GetViewType == ViewType.Interface);
        }

        bool IViewNodeTypeValidator.IsReadWriteOrMethodList()
        {
            // Tests the same ReaderWriter type as IsCenterView, so both return the same answer for
            // any view.
            return ((m_View as IViewType)?.GetViewType == ViewType.ReaderWriter);
        }

        #endregion
    }
}
