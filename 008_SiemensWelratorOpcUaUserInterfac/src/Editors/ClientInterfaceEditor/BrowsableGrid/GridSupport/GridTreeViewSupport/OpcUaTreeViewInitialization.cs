/*
 * Sets up the tree grid whose rows are OpcTreeNode items and reacts to clicks and the Enter key on
 * those rows. SetLayout must run first, because it stores the grid used by later refresh and
 * selection calls and wires the three handlers. A plain click, or Enter, on an ordinary row sends
 * a LoadClientInterfaceListNotification through the view's IEventObserver; a click also updates
 * the node selection service. A double-click, or Enter, on a creation row creates a new list,
 * refreshes the parent's children, loads the new list and clears the selection.
 */
using System;
using System.Windows.Forms;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.FrameApplication;
using Siemens.Automation.FrameApplication.BrowsableGridSupport;
using Siemens.Automation.UI.Controls.Grid;
using Siemens.Welrator.OpcUa.BusinessLogic;
using Siemens.Welrator.OpcUa.BusinessLogic.Base;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.BusinessLogic.Services;
using Siemens.Welrator.OpcUa.UserInterface.Observer;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.DataModel.TreeView;
using Siemens.Welrator.OpcUa.UserInterface.Notifications;
using Siemens.Welrator.OpcUa.UserInterface.Views;
using SelectionMode = Siemens.Automation.UI.Controls.Grid.SelectionMode;

namespace Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.GridSupport.GridTreeViewSupport
{
    internal partial class OpcUaTreeViewInitialization : IInitializationSupport
    {
        #region Private fields

        private readonly IView m_View;
        private Automation.UI.Controls.Grid.Grid m_Grid;
        /// <summary>
        /// SetLayout assigns this value to both the grid's Name and its AccessibleName.
        /// </summary>
        private const string s_AccName = "OpcUa_TreeViewGrid_73B3E0DA-7442-4F1D-B3A9-F5D7F25B86ED";

        #endregion

        public OpcUaTreeViewInitialization(IView view)
        {
            m_View = view;

            IWorkingContext context = m_View.GetService(typeof(IWorkingContext)) as IWorkingContext;
        }

        #region IInitializationSupport Members

        /// <summary>
        /// Throws ArgumentNullException for a null grid before any state changes. Both the grid and
        /// its body are set to single-row selection, column headers are hidden and cannot be
        /// reordered, and indentation display is turned off.
        /// </summary>
        public void SetLayout(Automation.UI.Controls.Grid.Grid grid)
        {
            if (grid == null) throw new ArgumentNullException("grid");

            m_Grid = grid;
            grid.Name = s_AccName;
            grid.AccessibleName = s_AccName;

            grid.Body.GridLayout.VerticalSeparatorsVisible = true;
            grid.Body.GridLayout.AllowColumnAutoResize = true;

            grid.ColumnHeader.AllowColumnReorder = false;
            grid.ColumnHeader.ColumnHeaderVisible = false;
            grid.Body.DisplayIndentations = false;

            grid.Body.SelectionManager.SelectionMode = SelectionMode.SingleRowSelect;
            grid.SelectionManager.SelectionMode = SelectionMode.SingleRowSelect;

            grid.Body.GridLayout.WholeHorizontalRoom = true;

            ((IGridStockLayout)grid.Body).GridViewMode = ViewMode.PrintLayout;

            // The handlers are attached only here, so no row event reaches this class until
            // SetLayout has run and m_Grid is set.
            grid.Body.GridMouseDoubleClick += this.Grid_GridMouseDoubleClick;
            grid.Body.GridMouseDown += this.Body_GridMouseDown;
            grid.Body.ListViewEnterKeyDown += this.Body_ListViewEnterKeyDown;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Looks up the view's IBrowsable service as an OpcUaTreeGrid. Returns null when that
        /// service is missing or of another type, or when handlerId is null or empty; otherwise
        /// returns whatever FindRow gives for that id.
        /// </summary>
        private IBrowsable FindNewTreeNode(string handlerId)
        {
            OpcUaTreeGrid treeGrid = m_View.GetService(typeof(IBrowsable)) as OpcUaTreeGrid;

            if (treeGrid == null)
            {
                return null;
            }

            if (string.IsNullOrEmpty(handlerId))
            {
                return null;
            }

            return treeGrid.FindRow(handlerId);
        }

        /// <summary>
        /// Checks IWriteList, then IReadList, then IMethodList, and returns the
        /// CorrespondingConfigurationObjectId of the first match. Any other node, including null,
        /// yields String.Empty.
        /// </summary>
        private static string GetClientInterfaceId(IDataNode node)
        {
            IWriteList writeList = node as IWriteList;
            if (writeList != null)
            {
                return writeList.CorrespondingConfigurationObjectId;
            }
            IReadList readList = node as IReadList;
            if (readList != null)
            {
                return readList.CorrespondingConfigurationObjectId;
            }
            IMethodList methodList = node as IMethodList;
            if (methodList != null)
            {
                return methodList.CorrespondingConfigurationObjectId;
            }

            return String.Empty;
        }


        /// <summary>
        /// Follows the same pattern as GetClientInterfaceId, but tests the concrete classes
        /// ReadList, WriteList and MethodList, in that order, for CoreObjectId. A node that only
        /// implements the interfaces yields String.Empty here.
        /// </summary>
        private static string GetCoreObjectId(IDataNode node)
        {
            ReadList readList = node as ReadList;
            if (readList != null)
            {
                return readList.CoreObjectId;
            }
            WriteList writeList = node as WriteList;
            if (writeList != null)
            {
                return writeList.CoreObjectId;
            }
            MethodList methodList = node as MethodList;
            if (methodList != null)
            {
                return methodList.CoreObjectId;
            }

            return String.Empty;
        }

        /// <summary>
        /// A null node is ignored. For a node that is not one of the list kinds, both ids are empty
        /// strings, and the notification is still sent with them. Nothing is sent when the view has
        /// no IEventObserver.
        /// </summary>
        private void LoadClientInterfaceList(IDataNode node)
        {
            if (node == null) return;

            string clientInterfaceId = GetClientInterfaceId(node);
            string coreObjectId = GetCoreObjectId(node);
            // LoadClientInterfaceListNotification
            //-----------------------------------------
            IEventObserver eventObserver = m_View.GetService(typeof(IEventObserver)) as IEventObserver;
            // The notification uses ViewType.ReaderWriter whatever kind of list the node is.
            ILoadClientInterfaceListNotification notification
                = new LoadClientInterfaceListNotification(node, ViewType.ReaderWriter)
                  {
                      ClientInterfaceId = clientInterfaceId,
                      CoreObjectId = coreObjectId
                  };

            if (eventObserver == null) return;

            eventObserver.Notify(notification);
        }

        /// <summary>
        /// Acts only on rows whose DataNode is one of the three creation-node kinds; a null row or
        /// any other node does nothing. In each branch, the parent is refreshed before the new list
        /// is loaded, and the selection is cleared last.
        /// </summary>
        private void CreateNewList(object rowIdentifier)
        {
            OpcTreeNode treeNode = rowIdentifier as OpcTreeNode;

            ICreationNode creationNode = treeNode?.DataNode as ICreationNode;

            if (creationNode is IWriteListCreationNode)
            {
                OpcTreeNode newRow = CreateNewWriteListNode(treeNode);
                // Collapsing and re-expanding the parent makes its children be rebuilt so that the
                // new row can appear. If newRow is null, LoadClientInterfaceList returns at once.
                RefreshChildRows(treeNode.Parent);
                LoadClientInterfaceList(newRow?.DataNode);
                ClearSelection();
                return;
            }

            if (creationNode is IReadListCreationNode)
            {
                OpcTreeNode newRow = CreateNewReadListNode(treeNode);
                RefreshChildRows(treeNode.Parent);
                LoadClientInterfaceList(newRow?.DataNode);
                ClearSelection();
                return;
            }

            if (creationNode is IMethodListCreationNode)
            {
                OpcTreeNode newRow = CreateNewMethodListNode(treeNode);
                RefreshChildRows(treeNode.Parent);
                LoadClientInterfaceList(newRow?.DataNode);
                ClearSelection();
            }
        }

        private void ClearSelection()
        {
            // Null-safe chain: before SetLayout, or when there is no body or selection manager,
            // this does nothing.
            IGridSelection selectionMgr = m_Grid?.Body?.SelectionManager;
            if (selectionMgr == null) return;

            selectionMgr.ClearSelection();
        }

        /// <summary>
        /// Collapses and then expands the row, in that order, so its children are rebuilt. Unlike
        /// ClearSelection, this uses m_Grid directly and needs SetLayout to have run.
        /// </summary>
        private void RefreshChildRows(object rowIdentifier)
        {
            m_Grid.Body.CollapseRow(rowIdentifier);
            m_Grid.Body.ExpandRow(rowIdentifier);
        }

        /// <summary>
        /// Walks from the view to IOpcUaService, then to its ServiceFactory, then to
        /// INodeSelectionProviderService. A null at any step gives null, which callers guard with
        /// "?.".
        /// </summary>
        private INodeSelectionProviderService SelectionProviderService
        {
            get
            {
                var opcUaService = m_View?.GetService(typeof(IOpcUaService)) as IOpcUaService;
                var factory = opcUaService?.ServiceFactory;
                return factory?.GetService<INodeSelectionProviderService>();
            }
        }
        #endregion

        #region event hander
        /// <summary>
        /// handler for single mouse click on one row
        /// load the content list of the selected list
        /// </summary>
        /// <param name="sender"> sender </param>
        /// <param name="e"> e </param>
        private void Body_GridMouseDown(object sender, GridMouseEventArgs e)
        {
            // Any held modifier key, such as Shift, Ctrl or Alt, makes the click do nothing here.
            if (Control.ModifierKeys != Keys.None) return;

            OpcTreeNode treeNode = e.RowIdentifier as OpcTreeNode;

            // A single click skips creation rows; they act only on double-click or Enter.
            if (treeNode?.DataNode is ICreationNode) return;

            // A click on something other than an OpcTreeNode passes null here, so no list loads,
            // but SetSelection still receives null.
            LoadClientInterfaceList(treeNode?.DataNode);
            // Inform the selection provider service
            SelectionProviderService?.SetSelection(treeNode?.DataNode);
        }

        /// <summary>
        /// handler for double mouse click on one row
        ///
        /// for the creation node:
        /// create a new list -> refresh the parent's rows -> load all objects belonging to it -> clear the selection
        /// </summary>
        /// <param name="sender"> sender </param>
        /// <param name="e"> e </param>
        private void Grid_GridMouseDoubleClick(object sender, GridMouseEventArgs e)
        {
            // As with single clicks, a held modifier key cancels the action. For a row that is not
            // a creation row, CreateNewList does nothing.
            if (Control.ModifierKeys != Keys.None) return;

            OpcTreeNode treeNode = e.RowIdentifier as OpcTreeNode;

            CreateNewList(treeNode);
        }

        /// <summary>
        /// Unlike the mouse handlers, this does not check modifier keys. A creation row creates a
        /// list and any other row loads its own. The key is marked handled in every case, even when
        /// the row is not an OpcTreeNode.
        /// </summary>
        private void Body_ListViewEnterKeyDown(object sender, ListViewEnterKeyDownEventArgs e)
        {
            OpcTreeNode treeNode = e.RowIdentifier as OpcTreeNode;

            if (!(treeNode?.DataNode is ICreationNode))
            {
                LoadClientInterfaceList(treeNode?.DataNode);
            }
            else
            {
                CreateNewList(treeNode);
            }
            e.IsReturnKeyHandled = true;
        }
        #endregion
    }
}
