/*
 * Opens the client interface editor for a data container as a group of three frames and lets
 * commands jump to a list or node inside it. ShowFrame reuses an open frame for the same
 * container; otherwise it creates a frame group, fills m_Frames by view name, keeps the first
 * frame as the target, and hooks the base class's object events and close handling. GoToList and
 * GoToDuplicateList search the "OpcUaEditorView" view's tree for a list node by Name, select its
 * row and notify the editor domain logic. SelectNode then picks a row in "OpcUaEditorView_2".
 * These fixed-name lookups only succeed after ShowFrame ran with viewId "OpcUaEditorView", and
 * until FrameClosed clears m_Frames.
 */
namespace Siemens.Welrator.OpcUa.UserInterface.ViewManagement.EditorManager
{
    #region usings
    using System;
    using System.Linq;
    using System.Collections.Generic;
    using Siemens.Automation.Basics;
    using Siemens.Automation.Basics.Browsing;
    using Siemens.Automation.Basics.Extensions;
    using Siemens.Automation.CommonServices;
    using Siemens.Automation.FrameApplication;
    using Siemens.Automation.ObjectFrame;
    using Siemens.Automation.ObjectFrame.Events;
    using Siemens.Automation.ObjectFrame.Extensions;
    using Siemens.Automation.UI.Controls.Grid;
    using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
    using Siemens.Welrator.OpcUa.BusinessLogic;
    using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
    using Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.Controller;
    using Siemens.Welrator.OpcUa.UserInterface.Notifications;
    using Siemens.Welrator.OpcUa.UserInterface.Services;
    using Siemens.Welrator.OpcUa.UserInterface.Views;
    using Siemens.Welrator.OpcUa.UserInterface.Proxy;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.DataModel.TreeView;
#endregion

    internal class ClientEditorDisplayerProxy : CommonEditorDisplayerProxy, IEditorDisplayerProxy
    {
        /// <summary>
        /// Three view names derived from one id; the first is the primary frame that gets
        /// activated, captioned and tracked.
        /// </summary>
        private readonly string[] m_ViewNames;
        #region OverriddenProperties

        #endregion OverriddenProperties

        #region Properties

        IViewManager m_ViewManager;
        private ICoreObject m_SelectedList;
        private ICoreObject m_DataContainer;
        private IFrame m_TargetFrame;
        /// <summary>
        /// Node name still waiting to be selected; SelectNode clears it only once a matching row
        /// was found.
        /// </summary>
        private string m_SelectedNode;
        /// <summary>
        /// Only finds a view when the constructor's viewId equals this value, since m_Frames is
        /// keyed by the derived names.
        /// </summary>
        private const string s_ClientEditorView = "OpcUaEditorView";
        private IWorkingContext WorkingContext { get; }
        #endregion Properties

        #region Events

        #endregion Events

        #region public methods

        #endregion public methods

        #region Constructors

        public ClientEditorDisplayerProxy(IWorkingContext workingContext, string viewId, Action<string> frameClosed) : base(frameClosed)
        {
            WorkingContext = workingContext;
            // For viewId "A" this gives "A", "A_2" and "A_3", all shown in the same frame group.
            m_ViewNames = new[] { viewId, $"{viewId}_2", $"{viewId}_3" };

            // Needs WorkingContext, so it must run after the assignment above.
            InitServices();

        }

        #endregion Constructors
        #region private methods
        void IEditorDisplayerProxy.ShowFrame(ICommand command)
        {
            ShowFrame(command);
        }

        CommandResult IEditorDisplayerProxy.GoToList(ICommand command)
        {
            return GoToListImpl(command);
        }

        CommandResult IEditorDisplayerProxy.GoToDuplicateList(ICommand command)
        {
            return GoToDuplicateListImpl(command);
        }

        internal CommandResult GoToListImpl(ICommand command)
        {
            var cmdObjects = command.CommandObjects;
            // Assumes the list to navigate to is the second command object; the first is the data
            // container used by ShowFrame.
            m_SelectedList = cmdObjects[1] as ICoreObject;
            m_SelectedNode = command.Arguments["ErrorNode"].ToString();
            // Brings the most recently shown editor frame forward before navigating; does nothing
            // if no frame was shown yet.
            m_TargetFrame?.Activate();
            GoToList();

            if (m_SelectedNode != null) SelectNode();
            // Stores the result on the command and also returns it, so callers can read either.
            return command.CommandResult = new CommandResult(CommandReturnCodes.Normal);
        }
        internal CommandResult GoToDuplicateListImpl(ICommand command)
        {
            var commandResult = new CommandResult(CommandReturnCodes.Normal);
            var newListName = command.Arguments["ListName"].ToString();
            // A null or empty list name still ends with a Normal result but skips navigation.
            if (newListName.IsNullOrEmpty())
            {
                return command.CommandResult = commandResult;
            }
            m_TargetFrame?.Activate();
            GoToDuplicateList(newListName);
            return command.CommandResult = commandResult;
        }
        protected virtual void ShowFrame(ICommand command)
        {
            var err = false;
            // If the undo parameters cannot be built, no frame is opened at all.
            var paramsUndo = CreateUndoParameters(command, out err);
            if (err) return;

            m_DataContainer = (ICoreObject)command.CommandObjects[0];

            if (m_DataContainer == null) return;

            ShowFrame(m_DataContainer, paramsUndo);
        }

        protected void ShowFrame(ICoreObject dataContainer, RegisterUndoSupportParams undoParams)
        {
            // A container that already has an open editor only gets its frame activated; no second
            // frame group is created.
            if (m_OpenViewFrames.ContainsKey(dataContainer))
            {
                m_OpenViewFrames[dataContainer].Activate();
                return;
            }

            var frameGroup = m_ViewManager.CreateEditorFrameGroup();
            if (frameGroup == null) return;

            // Kept in the base class so CoreObjectDeleted can close this group later.
            m_FrameGroup = frameGroup;

            try
            {
                var coreId = dataContainer.Id.ToString();

                // BeginInit is paired with EndInit in the finally block, so initialisation ends
                // even on an early return or an exception.
                frameGroup.BeginInit();

                // The same view data, carrying the container's id, is passed to all three views.
                var viewData = new Dictionary<string, object>
                { {"CoreObjectId", coreId},
                    {"ISelectionAspects", new SelectionAspectsProvider(dataContainer)}
                       ,{ "IModelChangeService", new ModelChangeService() },
                 };

                // m_Frames only holds the frames of the latest group; entries of an earlier group
                // are dropped here.
                if (m_Frames.Count > 0) m_Frames.Clear();

                foreach (var viewName in m_ViewNames)
                    m_Frames.Add(viewName, frameGroup.Show(viewName, viewData));

                if (m_ViewNames.Length != 0 && !m_Frames.ContainsKey(m_ViewNames[0]))
                {
                    return;
                }

                var newFrame = m_Frames[m_ViewNames[0]];
                // If the primary view could not be shown, nothing is registered and the container
                // is not recorded as open.
                if (newFrame == null) return;

                // This mapping is what the base class's rename, subtype and delete handlers look
                // up.
                m_OpenViewFrames[dataContainer] = newFrame;
                m_TargetFrame = newFrame;

                newFrame.Activate();

                RegisterForObjectEvents(dataContainer);

                // The lambda captures the container so closing the frame unregisters events and
                // removes exactly this entry.
                newFrame.Closed += (sender, args) => FrameClosed(dataContainer);
                UpdateCaption(dataContainer, newFrame);

                frameGroup.RegisterUndoSupport(undoParams);
            }
            finally
            {
                frameGroup.EndInit();
            }
        }

        private void InitServices()
        {
            m_ViewManager = WorkingContext.GetDlc<IViewManager>("Siemens.Automation.FrameApplication.ViewManager");
        }

        private void GoToList()
        {
            if (m_SelectedList == null) return;

            // A missing view leaves the domain logic, factory and handler null, which ends in the
            // early return below.
            var view = GetView(s_ClientEditorView);
            var editorDomainLogic =
                view?.GetService<UserInterface.ClientInterfaceEditorDomainLogic.IClientInterfaceEditorDomainLogic>()
                    as ClientInterfaceEditorDomainLogic;
            var handlerFactory = editorDomainLogic?.GetService<IClientInterfaceListHandlerFactory>();

            IInterfaceListHandler handler = null;
            // The handler is found by the selected list's core object id as a string.
            handlerFactory?.TryGetByCoreId(m_SelectedList.Id.ToString(), out handler);

            if (handler == null)
                return;

            OpcTreeNode treeNodeToSelect = null;
            // The first entry of the browsable collection is treated as the tree's root node.
            var mainNode = (view.GetService<IBrowsableCollection>()[0] as OpcTreeNode);

            if (mainNode == null) return;

            var childLevel1 = mainNode.GetChildren(mainNode).Cast<OpcTreeNode>().ToList();

            var listName = m_SelectedList.GetName();

            // Only nodes exactly two levels below the root are searched; the first whose Name
            // equals the list's name wins, in child order.
            foreach (var childLevel2 in 
                childLevel1.Select(i => i.GetChildren(i).Cast<OpcTreeNode>().ToList()).ToList())
            {
                treeNodeToSelect = childLevel2.FirstOrDefault(x => Equals(x.DataNode.GetPropertyValue("Name"), listName));

                if (treeNodeToSelect != null) break;
            }

            if (treeNodeToSelect == null) return;

            var grid = view.GetService<IGrid>();
            // Every row is expanded before the selected node's row is selected.
            grid.Body.GridData.ExpandAllRows();

            var notification = new TreeEventNotification(treeNodeToSelect.DataNode, ViewType.Tree)
            {
                ClientInterfaceId = handler.Id,
                CoreObjectId = handler.CoreObjectId
            };

            // Selection is set before the notification, which carries the handler's ids to the
            // domain logic.
            RowSelectorService.SetSelectionForView(view, treeNodeToSelect);
            editorDomainLogic.Notify(new ModelChangeNotification(notification));
        }

        /// <summary>
        /// Unlike GoToList, the list is found by the given name first and its core object id comes
        /// from the matching tree node.
        /// </summary>
        private void GoToDuplicateList(string listName)
        {
            var view = GetView(s_ClientEditorView);

            OpcTreeNode treeNodeToSelect = null;
            var mainNode = (view.GetService<IBrowsableCollection>()[0] as OpcTreeNode);

            if (mainNode == null) return;

            foreach (var childLevel2 in 
                mainNode.GetChildren(mainNode).Cast<OpcTreeNode>().ToList().
                    Select(
                        i => i.GetChildren(i).Cast<OpcTreeNode>().ToList())
                        .ToList())
            {
                treeNodeToSelect = childLevel2.FirstOrDefault((x => Equals(x.DataNode.GetPropertyValue("Name"), listName)));

                if (treeNodeToSelect != null)
                    break;
            }

            // Null when no node matched or its data node is not an AbstractTreeViewNode; both end
            // navigation.
            var coreObjectId = (treeNodeToSelect?.DataNode as AbstractTreeViewNode)?.CoreObjectId;

            if (coreObjectId == null)
                return;

            var editorDomainLogic =
                view?.GetService<UserInterface.ClientInterfaceEditorDomainLogic.IClientInterfaceEditorDomainLogic>()
                    as ClientInterfaceEditorDomainLogic;

            var handlerFactory = editorDomainLogic?.GetService<IClientInterfaceListHandlerFactory>();

            IInterfaceListHandler handler = null;
            handlerFactory?.TryGetByCoreId(coreObjectId, out handler);

            if (handler == null)
                return;

            var grid = view.GetService<IGrid>();
            ((IGridTreeListView)grid.Body).ExpandAllRows();

            var notification = new TreeEventNotification(treeNodeToSelect.DataNode, ViewType.Tree)
            {
                ClientInterfaceId = handler.Id,
                CoreObjectId = handler.CoreObjectId
            };

            RowSelectorService.SetSelectionForView(view, treeNodeToSelect);
            editorDomainLogic.Notify(new ModelChangeNotification(notification));
        }

        private void SelectNode()
        {
            // Selects within the second view, matching rows by the stored node name through
            // RowSelectorService.
            var view = GetView("OpcUaEditorView_2");

            var rowToSelect = RowSelectorService.FindRowToSelect(view, m_SelectedNode);

            if (rowToSelect == null) return;

            RowSelectorService.SetSelectionForView(view, rowToSelect);
            // Cleared only after a successful selection, so a node not found stays pending.
            m_SelectedNode = null;

            (view?.GetService(typeof(IGrid)) as IGrid)?.Body?.BaseControl?.Focus();
        }

        private IView GetView(string id)
        {
            // Returns null when the id is unknown, including after FrameClosed cleared m_Frames.
            if (m_Frames.Count <= 0 || !m_Frames.ContainsKey(id)) return null;
            var frame = m_Frames[id];
            return frame?.GetService<IView>();
        }
        #endregion private methods

    }
}
